using UnityEngine;

public class GateBH : MonoBehaviour {
	public static GateBH Instance;
	public Color c_Color = Color.white;

	void Awake(){
		Instance=this;
	}

	public Color GetCurrentColor(){
		return c_Color;
	}
}
