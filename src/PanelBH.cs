using UnityEngine;

[AddComponentMenu("Scripts/Fenmevo/Panel")]
public class PanelBH : SpriteBH {
	//links and variables
	public PanelManager m_MGR;
	public UIButtonMessage ui_MSG;
	public UIWidget UI_Mark;
	public UISprite UI_Bomb;//num 4
	private int i_Row = -1;
	private int i_Col = -1;
	private bool b_Active;//if disabled, panel cannot be clicked
	private bool b_Uncovered;//controls interactive events when clicked
	
	public bool b_MarkMode;//player can mark this panel as suspicious when this flag is true
	public bool b_Marked;//flag for user's interface
	public AudioClip a_Mark;
	public int i_PNLSFX=1;
	public int i_BombW,i_BombH;

	public bool b_Hinted;
	
	void Start(){
		UI_Mark.alpha=0;
		UI_Mark.enabled=false;
	}
	public int GetRow(){return i_Row;}
	public int GetCol(){return i_Col;}

	public static bool b_Touchable = false;
	/// <summary>
	/// _size is unused here; the tile starts hidden with text and icon off and becomes clickable
	/// only after this call.
	/// </summary>
	public void Setup(float _size, int _num, int _id,int _row=-1,int _col=-1){
		i_Num = _num;
		txt_Num.text = i_Num.ToString();
		switch(i_Num){
			case 1:
				txt_Num.color=Color.grey;
				UI_Bomb.spriteName="crystal_empty";
			break;	
			case 2:
				UI_Bomb.color=CrystalMGR.GetCrystalColor(i_Num);
				UI_Bomb.spriteName="crystal_x2";
			break;
			case 3:
				UI_Bomb.color=CrystalMGR.GetCrystalColor(i_Num);
				UI_Bomb.spriteName="crystal_x3";
			break;
			case 4:
				UI_Bomb.spriteName="bomb-skull2x";
				// Bomb icon is forced to 36x46 before the size is cached below, so hint and reveal
				// scale from that fixed size.
				UI_Bomb.width=36;
				UI_Bomb.height=46;
				this.txt_Num.enabled=false;
			break;
		}
		// Cached after the switch because SetHinted halves the size and the reveal restores it
		// from these values.
		i_BombW=UI_Bomb.width;
		i_BombH=UI_Bomb.height;
		this.i_ID = _id;
		// Random.Range with ints excludes the max, so this picks panel1 to panel3.
		int _r = Random.Range(1,4);
		spr_Panel.spriteName="panel"+_r;
		
		txt_Num.gameObject.SetActive(false);
		UI_Bomb.enabled=false;
		
		i_Row = _row;
		i_Col = _col;
		
		b_Active = true;
	}
	public void SetColor(Color _c){
		spr_Panel.color = _c;
	}
	/// <summary>
	/// Runs at most once per tile, so the bomb icon is halved only once and never shrinks further.
	/// </summary>
	public void SetHinted(){
		if(b_Hinted){return;}
		spr_Panel.color=Color.grey;
		if(i_Num!=4){
			txt_Num.enabled=true;
			txt_Num.gameObject.SetActive(true);
		}
		else{
			UI_Bomb.enabled=true;
			UI_Bomb.height=i_BombH/2;
			UI_Bomb.width=i_BombW/2;
			UI_Bomb.color=Color.black;	
		}
		b_Hinted=true;
	}
	//user touched this panel
	private void JustClicked(){
		// Static gate shared by every tile; MakeNewLevel sets it false, so no tile responds until
		// it is set true again.
		if(!b_Touchable){return;}//if touchable is false, cancel
		if(!b_Active){return;}//if this isnt active, cancel
		if(!b_MarkMode){//if user not in markmode do regular processes
			i_PNLSFX=Random.Range(1,6);
			AudioStore.PlayS("GAME","PNLbreak"+i_PNLSFX,1,0);
			m_MGR.ShowPanelExplosion(gameObject);
			b_Uncovered=true;
			ui_MSG.enabled=false;
			UI_Bomb.enabled=true;
			// On a bomb, PanelClicked is deferred to AfterBombShown so the round ends only after
			// the 0.5s delay plus 0.5s scale tween.
			if(i_Num==4){//if num = 4, then its a bomb, show the death
				UI_Bomb.height=i_BombH;
				UI_Bomb.width=i_BombW;
				UI_Bomb.color=Color.white;
				AudioStore.PlayS("GAME","PNLbomb",1,.5f);
				TFGod.ToggleTouch(false);
				spr_Panel.gameObject.SetActive(false);
				if(b_Marked){UI_Mark.gameObject.SetActive(false);}
				iTween.ScaleTo(UI_Bomb.gameObject,iTween.Hash(
					"x", UI_Bomb.transform.localScale.x*1.5f,
					"y", UI_Bomb.transform.localScale.y*1.5f,
					"delay",.5f,
					"time",.5f,
					"easetype",iTween.EaseType.easeOutElastic,
					"oncompletetarget", gameObject,
					"oncomplete","AfterBombShown"));
			}else{
				// Empty tiles (1) skip the crystal sound and particles but are still reported to
				// the manager.
				if(this.i_Num!=1){
					string _s = "PNL_"+this.i_Num;
					AudioStore.PlayS("GAME",_s,1,.25f);
					m_MGR.AddPS(this);
				}
				txt_Num.gameObject.SetActive(true);
				m_MGR.PanelClicked(i_ID,i_Num);
				spr_Panel.gameObject.SetActive(false);
				if(b_Marked){UI_Mark.gameObject.SetActive(false);}
			}
		}else{//else, mark this panel as checked/unchecked
			// Hinted tiles cannot be toggled as marked.
			if(b_Hinted){return;}
			b_Marked=!b_Marked;
			AudioStore.PlayS("GAME","PNLmark",1,0);
			UI_Mark.alpha = (b_Marked)?1:0;
			spr_Panel.alpha = (b_Marked)?.5f:1;
		}
	}
	void AfterBombShown(){
		m_MGR.PanelClicked(i_ID,i_Num);
	}
	//player is marking this panel, and is in making mode
	public void SetMarking(bool _b){
		// Already opened tiles keep their mode, so they never become markable again.
		if(!b_Uncovered){
			b_MarkMode=_b;
			UI_Mark.enabled=true;
			if(_b){//is on marking mode
				if(b_Marked){
					UI_Mark.alpha=1f;
				}else{
					UI_Mark.alpha=0f;
				}
			}
		}
	}
	/// <summary>
	/// Disables clicks and shows what every still-hidden tile held, greyed at half alpha.
	/// </summary>
	public void Freeze(){
		b_Active=false;
		if(!b_Uncovered){
			spr_Panel.color=Color.grey;
			spr_Panel.alpha=.5f;
			UI_Mark.enabled=false;
			if(i_Num==4){
				UI_Bomb.enabled=true;
			}else{
				txt_Num.gameObject.SetActive(true);
			}
		}
	}
		
	public bool IsUncovered(){
		return this.b_Uncovered;
	}
	public int GetNum(){
		return this.i_Num;
	}
	
}
