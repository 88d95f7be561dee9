// Stand-in for the Unity engine's values and services (UnityEngine): vectors, colours, random
// numbers, PlayerPrefs kept in PlayerPrefs.txt, the log, audio and particles.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName){}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z = 0){ this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f){ return new Vector3(a.x * f, a.y * f, a.z * f); }
		// Approximate, as Unity's.
		public static bool operator ==(Vector3 a, Vector3 b){
			Vector3 d = a - b;
			return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f;
		}
		public static bool operator !=(Vector3 a, Vector3 b){ return !(a == b); }
		public override bool Equals(object o){ return o is Vector3 && this == (Vector3)o; }
		/// <summary>
		/// Every vector hashes to 0 here, unlike Unity, which hashes the components.
		/// </summary>
		public override int GetHashCode(){ return 0; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1){ this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color grey { get { return new Color(.5f, .5f, .5f); } }
		public static Color yellow { get { return new Color(1, .92f, .016f); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color Lerp(Color x, Color y, float t){
			t = Math.Clamp(t, 0, 1);
			return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
		}
	}

	public static class Random {
		static System.Random r = new System.Random();
		public static int Range(int min, int max){ return r.Next(min, max); }
	}

	public static class PlayerPrefs {
		const string FILE = "PlayerPrefs.txt";
		static Dictionary<string, int> d_Prefs;

		static Dictionary<string, int> Prefs(){
			if(d_Prefs == null){
				d_Prefs = new Dictionary<string, int>();
				if(File.Exists(FILE)){
					foreach(string _l in File.ReadAllLines(FILE)){
						string[] _kv = _l.Split('=');
						d_Prefs[_kv[0]] = int.Parse(_kv[1]);
					}
				}
			}
			return d_Prefs;
		}
		static void Save(){
			List<string> _l = new List<string>();
			foreach(KeyValuePair<string, int> _kv in d_Prefs){ _l.Add(_kv.Key + "=" + _kv.Value); }
			File.WriteAllLines(FILE, _l);
		}
		public static int GetInt(string key, int defaultValue = 0){
			int _v;
			return Prefs().TryGetValue(key, out _v) ? _v : defaultValue;
		}
		public static void SetInt(string key, int value){ Prefs()[key] = value; Save(); }
		public static bool HasKey(string key){ return Prefs().ContainsKey(key); }
		public static void DeleteAll(){ Prefs().Clear(); Save(); }
	}

	public static class Application {
		/// <summary>
		/// Always false here; Unity gives true when running inside the Editor.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static void ExternalEval(string script){ Debug.Log("ExternalEval: " + script); }
	}

	// The player's log is standard error.
	public static class Debug {
		public static void Log(object message){ Console.Error.WriteLine(message); }
		public static void LogWarning(object message){ Log("Warning: " + message); }
		public static void LogError(object message){ Log("Error: " + message); }
	}

	public class AudioClip : Object {
		// A blank placeholder clip with a name.
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream){
			return new AudioClip { name = name };
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1, pitch = 1, panLevel = 1;
		public bool loop, playOnAwake = true;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Only logs; isPlaying stays true until Stop, whereas Unity clears it when a non-looping
		/// clip ends.
		/// </summary>
		public void Play(){ isPlaying = true; Debug.Log("play " + clip.name); }
		public void Stop(){ isPlaying = false; Debug.Log("stop " + clip.name); }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1){ Debug.Log("play " + clip.name); }
	}

	public class ParticleSystem : Component {
		public float startDelay, duration = 5;
		public Color startColor = Color.white;
		float f_PlayedAt = float.MinValue;
		public void Play(bool withChildren){ f_PlayedAt = Time.time; }
		public bool IsAlive(bool withChildren){ return Time.time < f_PlayedAt + startDelay + duration; }
	}
}
