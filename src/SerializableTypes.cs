using UnityEngine;

/// <summary>
/// Marked serializable so Unity stores these public fields and shows them in the Inspector, pairing
/// a name with a clip.
/// </summary>
[System.Serializable]
public class AudioPack {
    public string name;
    public AudioClip clip;
}

[System.Serializable]
public class AudioSection {
	public string name;
	public AudioPack[] packs;
}

[System.Serializable]
public class PanelObject {
	public string name;
	public GameObject go;
}

[System.Serializable]
public class FXparams {
	public float time = 1f;
	public float delay;
	public GameObject go;
	public string functionName;
	
	/// <summary>
	/// Overwrites all four fields, so the field default time of 1 is replaced by whatever is passed
	/// in.
	/// </summary>
	public FXparams (float _time, float _delay, GameObject _go, string _fn) {
		time = _time;
		delay = _delay;
		go = _go;
		functionName = _fn;
	}
}
