using UnityEngine;

public class Options : MonoBehaviour {
	public static Options Instance;

	void Awake(){
		Instance=this;
		Hide();
	}

	public void Hide(){
		gameObject.SetActive(false);
	}

	void BTN_Music(){
		PlayerPrefs.SetInt("MusicState",MusicStore.CanPlay()?1:0);
		MusicStore.Toggle(MusicStore.CanPlay());
	}
}
