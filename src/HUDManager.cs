using UnityEngine;

/// <summary>
/// The game screen's HUD: score, lives and level, and the board's turns between levels.
/// </summary>
public class HUDManager : MonoBehaviour {
	public static HUDManager Instance;
	public PanelManager m_PNLs;
	public GameController m_GC;
	public GameObject go_Explosion;
	public UILabel lbl_Score;
	public UILabel lbl_Lives;
	public UILabel lbl_Level;

	private int i_Score;
	private int i_Lives;
	private int i_Level;
	private bool b_MarkMode;

	void Awake(){
		Instance=this;
	}

	void StartGame(){
		i_Score=0;
		i_Lives=3;
		i_Level=1;
		UpdateLabels();
		MusicStore.Play();
		NewBoard();
	}

	void NewBoard(){
		b_MarkMode=false;
		m_PNLs.MakeNewLevel(i_Level);
		m_PNLs.TogglePanels(true);
	}

	void UpdateLabels(){
		lbl_Score.text="Score "+i_Score;
		lbl_Lives.text="Lives "+i_Lives;
		lbl_Level.text="Level "+i_Level;
	}

	public void AddScore(int _i){
		i_Score+=_i;
		UpdateLabels();
	}

	public void ShowExplosion(GameObject _go, bool _b){
		NGUITools.AddChild(_go,go_Explosion).GetComponent<ParticleAutoDestroy>().Setup(0f);
	}

	public void FoundBomb(){
		i_Lives--;
		UpdateLabels();
		m_PNLs.FreezeAllPanels();
	}

	public void AfterFrozenPanels(){
		if(i_Lives<=0){
			m_GC.FadeToGameOver();
		}else{
			m_PNLs.TogglePanels(false,2f);
		}
	}

	public void StageCleared(){
		i_Score+=m_PNLs.GetBonus();
		//the generator gives empty boards past 10
		if(i_Level<10){i_Level++;}
		UpdateLabels();
		m_PNLs.TogglePanels(false,1f);
	}

	public void OnPanelsFaded(float _alpha){
		if(_alpha==0){
			NewBoard();
		}else{
			PanelBH.b_Touchable=true;
			TFGod.ToggleTouch(true);
		}
	}

	void BTN_Hint(){
		HintPanel.Instance.ToggleHintWindow(true,gameObject);
	}
	void BTN_Mark(){
		b_MarkMode=!b_MarkMode;
		m_PNLs.SetMarkingMode(b_MarkMode);
	}
	void BTN_Pause(){
		m_GC.TogglePause();
	}
	void OnHintWindowDismissed(){
		TFGod.ToggleTouch(true);
	}
}
