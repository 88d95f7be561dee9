// Stand-in for the Unity engine's player loop (not Unity API): Run steps fixed frames of 1/30 s,
// calling Start, Update and coroutines as Unity does, then destroys what was doomed in the frame.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		/// <summary>
		/// deltaTime is fixed at 1/30 s in this stub, unlike Unity, where it is the measured length
		/// of the last frame.
		/// </summary>
		public static readonly float deltaTime = 1f / 30;
		public static float time { get; internal set; }
	}

	public class WaitForSeconds {
		internal float f_Seconds;
		public WaitForSeconds(float seconds){ f_Seconds = seconds; }
	}

	public static class Player {
		class Routine { public MonoBehaviour mb; public IEnumerator e; public float f_At; }
		internal static List<Object> l_Doomed = new List<Object>();
		static List<Routine> l_Routines = new List<Routine>();

		public static void Run(float _seconds){
			for(int i = (int)System.Math.Round(_seconds * 30); i > 0; i--){ Frame(); }
		}

		// Destroys every object, so that a new scene can be built.
		public static void Unload(){
			foreach(GameObject _go in GameObject.l_All){ Object.Destroy(_go); }
			Flush();
			l_Routines.Clear();
		}

		static void Frame(){
			Time.time += Time.deltaTime;
			foreach(GameObject _go in GameObject.l_All.ToArray()){
				foreach(Component _c in _go.l_Components.ToArray()){
					MonoBehaviour _mb = _c as MonoBehaviour;
					if(_mb == null || !_mb.enabled || !_go.activeInHierarchy){ continue; }
					if(!_c.b_Started){ _c.b_Started = true; _c.Call("Start", null); }
					_c.Call("Update", null);
				}
			}
			// A routine whose object is inactive only pauses here and resumes when it is active
			// again, unlike Unity, which stops an object's coroutines on deactivation.
			foreach(Routine _r in l_Routines.ToArray()){
				if(_r.mb == null){ l_Routines.Remove(_r); }
				else if(Time.time >= _r.f_At && _r.mb.gameObject.activeInHierarchy){ Step(_r); }
			}
			Flush();
		}

		internal static void StartCoroutine(MonoBehaviour _mb, IEnumerator _e){
			Routine _r = new Routine { mb = _mb, e = _e };
			l_Routines.Add(_r);
			Step(_r);
		}
		static void Step(Routine _r){
			if(!_r.e.MoveNext()){ l_Routines.Remove(_r); return; }
			WaitForSeconds _w = _r.e.Current as WaitForSeconds;
			_r.f_At = Time.time + (_w == null ? Time.deltaTime : _w.f_Seconds);
		}

		static void Flush(){
			foreach(Object _o in l_Doomed.ToArray()){
				GameObject _go = _o as GameObject;
				if(_go != null){
					_go.transform.SetParent(null);
					_go.Die();
				}else if(_o is Component){
					_o.b_Destroyed = true;
					((Component)_o).gameObject.l_Components.Remove((Component)_o);
				}
			}
			l_Doomed.Clear();
		}
	}
}
