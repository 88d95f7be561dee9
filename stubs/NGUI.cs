// Stand-in for the NGUI library (outside code): widgets, panels, button messages, AddChild and the
// UICamera that delivers touches, with only the members this game calls.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = Color.white;
	public int width = 100, height = 100;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UISprite : UIWidget {
	public string spriteName;
}

public class UILabel : UIWidget {
	public string text = string.Empty;
}

public class UIPanel : MonoBehaviour {
	public float alpha = 1;
}

public class UIButtonMessage : MonoBehaviour {
	public enum Trigger { OnClick, OnPress, OnRelease }
	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;

	void OnClick(){
		if(trigger == Trigger.OnClick){ Send(); }
	}
	void OnPress(bool isPressed){
		if((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease)){ Send(); }
	}
	void Send(){
		if(!enabled){ return; }
		(target == null ? gameObject : target).SendMessage(functionName, SendMessageOptions.DontRequireReceiver);
	}
}

public static class NGUITools {
	public static GameObject AddChild(GameObject parent, GameObject prefab){
		GameObject _go = (GameObject)Object.Instantiate(prefab);
		_go.transform.parent = parent.transform;
		_go.transform.localPosition = Vector3.zero;
		_go.transform.localScale = Vector3.one;
		return _go;
	}
}

// The touch input: while the scene's UICamera is enabled a tap reaches the object as OnClick, a
// press as OnPress(true), a release as OnPress(false); while it is disabled nothing is delivered.
public class UICamera : MonoBehaviour {
	static UICamera s_Camera;

	void Awake(){ s_Camera = this; }

	public static bool Touch(GameObject go, string message, object value = null){
		if(s_Camera == null || !s_Camera.enabled){ return false; }
		go.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
		return true;
	}
}
