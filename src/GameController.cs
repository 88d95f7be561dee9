using UnityEngine;

public class GameController : MonoBehaviour {
	public PauseScreenBH m_Pause;
	private bool b_Paused;

	public void TogglePause(){
		b_Paused=!b_Paused;
		PanelBH.b_Touchable=!b_Paused;
		if(b_Paused){
			m_Pause.Show();
		}else{
			m_Pause.Reset();
		}
	}

	public void FadeToGameOver(){
		TFGod.instance.TransitionTo("Title",gameObject,0,"AfterFadeFrom");
	}
}
