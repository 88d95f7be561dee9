using UnityEngine;

public class ButtonBH : MonoBehaviour {
}
