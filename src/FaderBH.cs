using UnityEngine;

public class FaderBH : MonoBehaviour {
}
