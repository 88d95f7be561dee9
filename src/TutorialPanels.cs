using UnityEngine;

/// <summary>
/// The tutorial's board: one line of tiles a step, with its sum and bomb markers.
/// </summary>
public class TutorialPanels : PanelManager {
	public GameObject go_Explosion;
	//tiles of steps 1 to 4; step 2 is a column, the others are rows
	private static int[][] a_Steps = {
		new int[]{1,1,1,1,1},
		new int[]{1,1,2,1,1},
		new int[]{1,2,1,3,1},
		new int[]{1,3,4,2,1}};
	private int i_Tiles;//tiles that are not bombs

	public void SetTut(int _n){
		Reset();
		bool _col=(_n==2);
		int _t=0,_b=0;
		i_OpenedPanels=0;
		i_Tiles=0;
		for(int i=0;i<5;i++){
			int _num=a_Steps[_n-1][i];
			float _p=startPos.x+i*(f_PanelSize+5);
			GameObject _go=NGUITools.AddChild(gameObject,go_Panel);
			_go.transform.localPosition=_col?new Vector3(0,-_p,-1):new Vector3(_p,0,-1);
			_go.name="Pnl_"+i;
			PanelBH _pbh=_go.GetComponent<PanelBH>();
			_pbh.Setup(f_PanelSize,_num,i);
			l_Panels.Add(_pbh);
			if(_num==4){_b++;}else{_t+=_num;i_Tiles++;}
		}
		AddSlider(_t,_col,false);
		AddSlider(_b,_col,true);
	}

	void AddSlider(int _num, bool _col, bool _bomb){
		float _p=_bomb?startPos.y:-startPos.y;
		GameObject _go=NGUITools.AddChild(gameObject,_col?go_SliderV:go_SliderH);
		_go.transform.localPosition=_col?new Vector3(0,-_p,-1):new Vector3(_p,0,-1);
		_go.name=_bomb?"Sl_B":"Sl_P";
		SliderBH _sbh=_go.GetComponent<SliderBH>();
		_sbh.Setup(_num,!_col,_bomb);
		l_Sliders.Add(_sbh);
	}

	protected override void OnFaded(){
		if(m_UIPanel.alpha==1){
			TutorialBH.Instance.OnPanelsShown();
		}else{
			TutorialBH.Instance.OnPanelsHidden();
		}
	}

	public override void PanelClicked(int _id, int _num){
		if(_num==4){
			TutorialBH.Instance.FoundBomb();
			return;
		}
		i_OpenedPanels++;
		if(i_OpenedPanels==i_Tiles){
			TutorialBH.Instance.CurrentComplete();
		}
	}

	public override void FreezeAllPanels(){
		for(int i=0;i<l_Panels.Count;i++){
			l_Panels[i].Freeze();
		}
	}

	public override void ShowPanelExplosion(GameObject _go){
		NGUITools.AddChild(_go,go_Explosion).GetComponent<ParticleAutoDestroy>().Setup(0f);
	}
}
