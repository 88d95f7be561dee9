/*
 * Owns the board on screen. MakeNewLevel takes a generated grid, destroys the previous panels and
 * sliders, and lays out totals above, below, left and right of a 5x5 grid of panels. Panels report
 * clicks back through PanelClicked, which scores crystals, ends the round on a bomb and declares
 * the stage clear once every 2 and 3 has been found. Fading, marking, hints and freezing are all
 * sent over the same panel list, and Reset clears it between games.
 */
using UnityEngine;
using System.Collections.Generic;

public class PanelManager : MonoBehaviour {
	/// <summary>
	/// Set in Awake, so the manager awakened last is the one that static callers reach.
	/// </summary>
	public static PanelManager Instance;
	public HUDManager m_HUD;
	public UIPanel m_UIPanel;

	public int [,]a_Nums;
	public int [,]a_Sliders;
	public GameObject go_Panel;
	public GameObject go_SliderH;
	public GameObject go_SliderV;
	public ParticleSystem ps_GetCr23;
	
	protected List<PanelBH> l_Panels;
	protected List<SliderBH> l_Sliders;
	/// <summary>
	/// i_NumTotals is the sum of every 2 and 3 on the board, and i_NumCount is the sum of those
	/// found so far.
	/// </summary>
	protected int i_NumTotals, i_NumCount;
	protected float f_PanelSize=60;
	protected Vector3 startPos;
	
	protected int i_OpenedPanels;
	protected int i_Bonus;
	private bool b_StageClear;
	/*******************************************************
	 *	Class Methods
	 ******************************************************/
	void Awake(){
		Instance=this;
		l_Panels = new List<PanelBH>();
		l_Sliders = new List<SliderBH>();
		// Top-left corner of the layout. Every slider and panel position comes from it with a
		// 65-unit step, the panel size of 60 plus a gap of 5.
		startPos = new Vector3 (-130,180,-1);
	}
	
	//create a new level
	public void MakeNewLevel(int _lvlnum){
		gameObject.SetActive(true);
		i_OpenedPanels=0;
		i_Bonus=0;
		a_Nums = PanelGenerator.makeLevel(_lvlnum);
		// This must be read after makeLevel, which refills the static array.
		a_Sliders = PanelGenerator.a_Sliders;
		
		//clear all panels and sliders
		if(l_Panels.Count>0){
			for(int i=0;i<l_Panels.Count;i++){
				Destroy(l_Panels[i].gameObject);
			}
			for(int j=0;j<l_Sliders.Count;j++){
				Destroy(l_Sliders[j].gameObject);
			}
		}
		l_Panels.Clear();
		l_Sliders.Clear();
		
		//make vert sliders
		GameObject _go;
		Vector3 _pos = startPos;
		int _id=0;
		int _2=0; int _3=0;
		SliderBH _sbh;
		for(int i=0;i<5;i++){
			_go= NGUITools.AddChild(gameObject, go_SliderV);
			_go.transform.localPosition = _pos;
			_go.name = "SlV_P0_C"+i;
			_sbh=_go.GetComponent<SliderBH>();
			_sbh.Setup(a_Sliders[0,i],false,false);
			l_Sliders.Add(_sbh);
			_pos.x+=f_PanelSize+5;
		}
		// Column totals sit at y 180 above the grid, and bomb counts sit at y -180 below it.
		_pos.x=startPos.x;
		_pos.y=-startPos.y;
		for(int i=0;i<5;i++){
			_go= NGUITools.AddChild(gameObject, go_SliderV);
			_go.transform.localPosition = _pos;
			_go.name = "SlV_B0_C"+i;
			_sbh=_go.GetComponent<SliderBH>();
			_sbh.Setup(a_Sliders[1,i],false,true);
			l_Sliders.Add(_sbh);
			_pos.x+=f_PanelSize+5;
		}
		// Row totals start at (-180, 130) to the left and step down; the bomb counts that follow
		// mirror them at x 180.
		_pos.x=-startPos.y;
		_pos.y=-startPos.x;
		//make hori sliders
		for(int i=0;i<5;i++){
			_go= NGUITools.AddChild(gameObject, go_SliderH);
			_go.transform.localPosition = _pos;
			_go.name = "SlH_P0_F"+i;
			_sbh=_go.GetComponent<SliderBH>();
			_sbh.Setup(a_Sliders[2,i],true,false);
			l_Sliders.Add(_sbh);
			_pos.y-=f_PanelSize+5;
		}
		_pos.x=startPos.y;
		_pos.y=-startPos.x;
		for(int i=0;i<5;i++){
			_go= NGUITools.AddChild(gameObject, go_SliderH);
			_go.transform.localPosition = _pos;
			_go.name = "SlH_B0_F"+i;
			_sbh=_go.GetComponent<SliderBH>();
			_sbh.Setup(a_Sliders[3,i],true,true);
			l_Sliders.Add(_sbh);
			_pos.y-=f_PanelSize+5;
		}
		
		_pos=startPos;
		_pos.x=startPos.x;
		// Panels start at (-130, 130), so the grid spans -130 to 130 on both axes, inside the
		// sliders.
		_pos.y= -startPos.x;
		i_NumTotals=0;
		i_NumCount=0;
		for(int i=0;i<5;i++){
			for(int j=0;j<5;j++){
				_go =NGUITools.AddChild(gameObject, go_Panel);
				_go.transform.localPosition = _pos;
				_go.name="Pnl_F"+i+"C"+j;
				PanelBH _p = _go.GetComponent<PanelBH>();
				if(a_Nums[i,j]==2 || a_Nums[i,j]==3){i_NumTotals+=a_Nums[i,j];}
				if(a_Nums[i,j]==2){_2++;}
				if(a_Nums[i,j]==3){_3++;}
				_p.Setup(f_PanelSize,a_Nums[i,j],_id,i,j);
				_p.SetColor(GateBH.Instance.GetCurrentColor());
				l_Panels.Add(_p);
				_pos.x+= f_PanelSize+5;
				_id++;
			}
			_pos.x = startPos.x;
			_pos.y-= f_PanelSize+5;
		}
		// Panels ignore clicks until something else sets this static flag.
		PanelBH.b_Touchable=false;
		CrystalMGR.Instance.Setup(i_NumTotals,_2, _3);
	}
	
	public void SetMarkingMode(bool _b){
		for(int i=0;i<l_Panels.Count;i++){
			l_Panels[i].SetMarking(_b);
		}
	}
	public void TogglePanels(bool _b,float _delay=0){
		float _from;
		float _to;
        if(_b){
			_to=1;_from=0;
		}else{
			_from=1;_to=0;
		}
		iTween.ValueTo(gameObject,iTween.Hash(
			"from",_from, "to",_to,
			"delay",_delay,"time",.5f,
			"onupdatetarget",gameObject,
			"onupdate","OnTogglingAlpha",
			"oncomplete","OnFaded"));
	}
	void OnTogglingAlpha(float _f){
		m_UIPanel.alpha=_f;
	}
	/// <summary>
	/// Passes the final alpha, 1 after showing or 0 after hiding, so the HUD can tell which fade
	/// ended.
	/// </summary>
	protected virtual void OnFaded(){
		m_HUD.OnPanelsFaded(m_UIPanel.alpha);
	}
	
	public virtual void ShowPanelExplosion(GameObject _go){
		m_HUD.ShowExplosion(_go,true);
	}
	
	//a panel was clicked
	public virtual void PanelClicked(int _id, int _num){
		// Each 2 or 3 scores 100 per point. A bomb still counts as an opened panel before the
		// round stops.
		if(_num==2 || _num==3){
			HUDManager.Instance.AddScore(_num*100);
		}
		i_OpenedPanels++;
		if(_num==4){
			m_HUD.FoundBomb();
			return;
		}
		if(_num==2 || _num==3){
			i_NumCount+=_num;
			CrystalMGR.Instance.Add(_num);
		}
		// This check also runs for 1s, so a board with no 2s or 3s clears on the first safe click.
		if(i_NumCount==i_NumTotals){
			TFGod.ToggleTouch(false);
			CalculateBonus();
			b_StageClear=true;
			m_HUD.StageCleared();
		}
	}
	
	public void AddPS( PanelBH _pnl){
		GameObject _go = Instantiate(ps_GetCr23.gameObject) as GameObject;
		_go.transform.parent = _pnl.transform;
		_go.transform.localPosition = Vector3.zero;
		if(_pnl.GetNum()==3){
			_go.GetComponent<ParticleSystem>().startColor = Color.green;
		}
		_go.GetComponent<ParticleAutoDestroy>().Setup(0f);
	}
	
	
	
	/// <summary>
	/// Pays 100 per point of each uncovered crystal, so 2, 3 and 3 give 800, but any uncovered 1
	/// cancels the whole bonus.
	/// </summary>
	private void CalculateBonus(){
		for(int i=0;i<l_Panels.Count;i++){
			if(l_Panels[i].IsUncovered()){
				if(l_Panels[i].GetNum()!=1){
					i_Bonus+=l_Panels[i].GetNum()*100;
				}else{
					i_Bonus=0;
					return;
				}
			}
		}
	}
	public int GetOpenedPanels(){return i_OpenedPanels;}
	public int GetBonus(){return i_Bonus;}
	
	/*******************************************************
	 *	Boom called methods
	 ******************************************************/
	public virtual void FreezeAllPanels(){
		float _delay=0;
		for(int i=0;i<l_Panels.Count;i++){
			// Each panel is frozen now and again by a zero-length tween that fires Freeze after
			// 0.2 s plus 0.05 s per index, which is 1.4 s for the 25th panel.
			iTween.ScaleTo(l_Panels[i].gameObject,iTween.Hash(
				"time",0f,
				"delay",.2f+_delay,
				"oncomplete","Freeze"));
			_delay+=.05f;
			l_Panels[i].Freeze();
		}
		m_HUD.AfterFrozenPanels();
	}
	
	public void DoHintOnRow(int _i){
		for(int i=0;i<l_Panels.Count;i++){
			if(l_Panels[i].GetRow()==_i){l_Panels[i].SetHinted();}
		}
	}
	public void DoHintOnCol(int _i){
		for(int i=0;i<l_Panels.Count;i++){
			if(l_Panels[i].GetCol()==_i){l_Panels[i].SetHinted();}
		}
	}

	/// <summary>
	/// Unlike MakeNewLevel, this also hides the panel layer and clears the stage-clear flag.
	/// </summary>
	public void Reset(){
		m_UIPanel.alpha=0;
		if(l_Panels.Count>0){
			for(int i=0;i<l_Panels.Count;i++){
				Destroy(l_Panels[i].gameObject);
			}
			for(int j=0;j<l_Sliders.Count;j++){
				Destroy(l_Sliders[j].gameObject);
			}
		}
		l_Panels.Clear();
		l_Sliders.Clear();
		b_StageClear=false;
	}
}
