/*
 * Pause overlay. Show halves the music and fades the panel in, and the buttons and options appear
 * only once that fade ends. Continue reverses this and returns control to the game controller
 * after fading out, while Title sends the game to its game-over fade.
 */
using UnityEngine;

public class PauseScreenBH : MonoBehaviour {
	//reference
	public GameController m_GC;
	public FaderBH m_Fader;
	public UIPanel UI_Panel;
	public UISprite UI_BG;
	public ButtonBH BTN_title; 
	public ButtonBH BTN_continue;
	public GameObject go_BTNS;
	public AudioClip a_Yes,a_No;

	// Use this for initialization
	void Start () {
	}


	//OPENING THIS SCREEN
	//toggle to show this screen
	public void Show(){
		MusicStore.SetVolume(0.5f);
        UI_BG.enabled = true;
        
        iTween.ValueTo(gameObject,iTween.Hash(
		"from",0f,"to",1f,
		"oncomplete","OnBGShowed",
		"time",.35f,
		"onupdatetarget",gameObject,
		"onupdate","OnShowingBG"));
	}
	/// <summary>
	/// Drives both the fade-in and the fade-out.
	/// </summary>
	void OnShowingBG(float _f){
		UI_Panel.alpha=_f;
	}
	void OnBGShowed(){
		go_BTNS.SetActive(true);
		Options.Instance.gameObject.SetActive(true);
	}

	public void ContinueClicked(){
		MusicStore.SetVolume(1);
		go_BTNS.SetActive(false);
		Options.Instance.Hide();
		AudioStore.PlayS("TITLE","BTNclick",1,0);
		iTween.ValueTo(gameObject,iTween.Hash(
			"from",1f,"to",0f,
			"oncomplete","OnBGHidden",
			"time",.35f,
			"onupdatetarget",gameObject,
			"onupdate","OnShowingBG"));
	}
	/// <summary>
	/// Unpausing waits for the fade-out to finish.
	/// </summary>
	void OnBGHidden(){
		m_GC.TogglePause();
	}
	public void TitleClicked(){
		AudioStore.PlayS("TITLE","BTNno",1,0);
		m_GC.FadeToGameOver();
		Options.Instance.Hide();
	}
	public void Reset(){
		go_BTNS.SetActive(false);
		UI_BG.enabled=false;
		UI_Panel.alpha=0;
	}

	void DonateClicked() {
		Application.ExternalEval("window.open('http://www.justgiving.com/gamesaid/','_blank')");
	}

}
