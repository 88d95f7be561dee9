using UnityEngine;

/// <summary>
/// The god object, never unloaded: touch input and the moves between screens.
/// </summary>
public class TFGod : MonoBehaviour {
	public static TFGod instance;
	public GameObject go_Screens;//inactive holder of the screen templates

	void Awake(){
		instance=this;
	}

	public static void ToggleTouch(bool _b){
		instance.GetComponent<UICamera>().enabled=_b;
	}

	/// <summary>
	/// Destroys _from and opens a fresh copy of the screen template, which then gets _msg.
	/// </summary>
	public void TransitionTo(string _screen, GameObject _from, int _i, string _msg){
		Destroy(_from);
		GameObject _go = Instantiate(go_Screens.transform.Find(_screen).gameObject) as GameObject;
		_go.name=_screen;
		_go.SendMessage(_msg,SendMessageOptions.DontRequireReceiver);
	}
}
