using UnityEngine;

public class TitleBH : MonoBehaviour {
	void BTN_Play(){
		TFGod.instance.TransitionTo("Game",gameObject,0,"StartGame");
	}
	void BTN_Tutorial(){
		TFGod.instance.TransitionTo("Tutorial",gameObject,0,"BeginTutorial");
	}
	void AfterFadeFrom(){
		TFGod.ToggleTouch(true);
	}
}
