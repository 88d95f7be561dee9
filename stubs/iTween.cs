// Stand-in for the iTween library (outside code): each call adds an iTween component that, after
// its delay, moves the value linearly over its time in the frame loop, sends onupdate with the
// value each frame and oncomplete at the end, then removes itself.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	/// <summary>
	/// Update never reads an easetype key, so every tween here runs linearly whatever curve is
	/// asked for, unlike iTween, which shapes the motion with the chosen ease curve.
	/// </summary>
	public enum EaseType { easeOutElastic }
	Hashtable h_Args;
	Func<float, object> f_Apply;
	float f_Elapsed, f_Delay, f_Time;

	public static Hashtable Hash(params object[] args){
		Hashtable _h = new Hashtable();
		for(int i = 0; i < args.Length; i += 2){ _h[args[i]] = args[i + 1]; }
		return _h;
	}
	static float Get(Hashtable _h, string _key, float _default){
		return _h.ContainsKey(_key) ? Convert.ToSingle(_h[_key]) : _default;
	}
	// The "scale" key, else x/y/z; a missing key keeps the current value.
	static Vector3 Goal(Hashtable _h, Vector3 _v){
		if(_h.ContainsKey("scale")){ return (Vector3)_h["scale"]; }
		return new Vector3(Get(_h, "x", _v.x), Get(_h, "y", _v.y), Get(_h, "z", _v.z));
	}
	static void Launch(GameObject _go, Hashtable _h, Func<float, object> _apply){
		iTween _tw = _go.AddComponent<iTween>();
		_tw.h_Args = _h;
		_tw.f_Apply = _apply;
		_tw.f_Delay = Get(_h, "delay", 0);
		_tw.f_Time = Get(_h, "time", 1);
	}

	public static void ScaleTo(GameObject target, Hashtable args){ Scale(target, args, false); }
	public static void ScaleFrom(GameObject target, Hashtable args){ Scale(target, args, true); }
	static void Scale(GameObject _go, Hashtable _h, bool _from){
		Transform _t = _go.transform;
		Vector3 _a = _t.localScale, _b = Goal(_h, _a);
		if(_from){ _b = _a; _a = Goal(_h, _a); _t.localScale = _a; }
		Launch(_go, _h, f => { _t.localScale = _a + (_b - _a) * f; return null; });
	}
	public static void MoveTo(GameObject target, Hashtable args){
		Transform _t = target.transform;
		bool _local = args.ContainsKey("isLocal") && (bool)args["isLocal"];
		Vector3 _a = _local ? _t.localPosition : _t.position, _b = Goal(args, _a);
		Launch(target, args, f => {
			if(_local){ _t.localPosition = _a + (_b - _a) * f; }else{ _t.position = _a + (_b - _a) * f; }
			return null;
		});
	}
	public static void ValueTo(GameObject target, Hashtable args){
		object _a = args["from"], _b = args["to"];
		if(_a is Color){
			Launch(target, args, f => Color.Lerp((Color)_a, (Color)_b, f));
		}else{
			float _x = Convert.ToSingle(_a), _y = Convert.ToSingle(_b);
			Launch(target, args, f => _x + (_y - _x) * f);
		}
	}
	public static void AudioTo(GameObject target, float volume, float pitch, float time){
		AudioSource _s = target.GetComponent<AudioSource>();
		float _v = _s.volume, _p = _s.pitch;
		Launch(target, Hash("time", time), f => { _s.volume = _v + (volume - _v) * f; _s.pitch = _p + (pitch - _p) * f; return null; });
	}

	void Update(){
		f_Elapsed += Time.deltaTime;
		if(f_Elapsed < f_Delay){ return; }
		float _f = f_Time <= 0 ? 1 : Math.Min(1, (f_Elapsed - f_Delay) / f_Time);
		object _v = f_Apply(_f);
		if(h_Args.ContainsKey("onupdate")){
			Receiver("onupdatetarget").SendMessage((string)h_Args["onupdate"], _v, SendMessageOptions.DontRequireReceiver);
		}
		if(_f < 1){ return; }
		Destroy(this);
		// Only the method name is sent, and an oncompleteparams key is ignored, unlike iTween,
		// which passes that value to the oncomplete method.
		if(h_Args.ContainsKey("oncomplete")){
			Receiver("oncompletetarget").SendMessage((string)h_Args["oncomplete"], SendMessageOptions.DontRequireReceiver);
		}
	}
	GameObject Receiver(string _key){
		return h_Args.ContainsKey(_key) ? (GameObject)h_Args[_key] : gameObject;
	}
}
