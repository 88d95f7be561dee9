using UnityEngine;
using System.Collections.Generic;

public class AudioStore : MonoBehaviour {
	public static AudioStore Instance;
	public AudioSection[] a_Sections;

	//sounds waiting for their delay
	private List<float> l_Times = new List<float>();
	private List<float> l_Volumes = new List<float>();
	private List<AudioClip> l_Clips = new List<AudioClip>();

	void Awake(){
		Instance=this;
	}

	/// <summary>
	/// Plays the clip _name of the section _area at _vol after _delay seconds.
	/// </summary>
	public static void PlayS(string _area, string _name, float _vol=1, float _delay=0){
		foreach(AudioSection _s in Instance.a_Sections){
			if(_s.name!=_area){continue;}
			foreach(AudioPack _p in _s.packs){
				if(_p.name!=_name){continue;}
				if(_delay<=0){
					Instance.audio.PlayOneShot(_p.clip,_vol);
				}else{
					Instance.l_Times.Add(Time.time+_delay);
					Instance.l_Volumes.Add(_vol);
					Instance.l_Clips.Add(_p.clip);
				}
				return;
			}
		}
		Debug.LogWarning("No sound "+_area+"/"+_name);
	}

	void Update(){
		for(int i=l_Times.Count-1;i>=0;i--){
			if(l_Times[i]<=Time.time){
				audio.PlayOneShot(l_Clips[i],l_Volumes[i]);
				l_Times.RemoveAt(i);
				l_Volumes.RemoveAt(i);
				l_Clips.RemoveAt(i);
			}
		}
	}
}
