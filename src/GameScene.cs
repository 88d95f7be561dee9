using UnityEngine;

/// <summary>
/// What the Unity scene and its prefabs held: the god root (touch, sounds, music, gate) and an
/// inactive holder of the screen templates that TFGod copies. Prefabs sit in an inactive holder
/// of their screen.
/// </summary>
public static class GameScene {
	public static void Build(){
		GameObject _god=new GameObject("God");
		_god.SetActive(false);
		GameObject _screens=Child(_god,"Screens");
		_screens.SetActive(false);
		_god.AddComponent<TFGod>().go_Screens=_screens;
		_god.AddComponent<UICamera>();
		_god.AddComponent<GateBH>();
		_god.AddComponent<AudioStore>().a_Sections=new AudioSection[]{
			Section("GAME","PNLbreak1","PNLbreak2","PNLbreak3","PNLbreak4","PNLbreak5","PNLbomb","PNL_2","PNL_3","PNLmark"),
			Section("UI","RouletteStep","RouletteBounce"),
			Section("TITLE","BTNstart","BTNno","BTNclick"),
			Section("TUTORIAL","Show","Complete","End")};
		_god.AddComponent<MusicStore>().store=new AudioPack[]{Pack("Music")};

		GameObject _title=Child(_screens,"Title");
		_title.AddComponent<TitleBH>();
		Button(_title,"BTN_Play",_title,0,0);
		Button(_title,"BTN_Tutorial",_title,0,-100);
		//placeholder: the game's intro screen is not in this source
		Child(_screens,"Intro");
		BuildGame(_screens);
		BuildTutorial(_screens);
		_god.SetActive(true);
	}

	static void BuildGame(GameObject _screens){
		GameObject _game=Child(_screens,"Game");
		HUDManager _hud=_game.AddComponent<HUDManager>();
		GameController _gc=_game.AddComponent<GameController>();
		GameObject _prefabs=Child(_game,"Prefabs");
		_prefabs.SetActive(false);
		_hud.m_GC=_gc;
		_hud.go_Explosion=Particles(_prefabs,"Explosion");
		_hud.lbl_Score=Label(_game,"Score",-150,300);
		_hud.lbl_Lives=Label(_game,"Lives",0,300);
		_hud.lbl_Level=Label(_game,"Level",150,300);
		CrystalMGR _cr=Child(_game,"Crystals",0,250).AddComponent<CrystalMGR>();
		_cr.lbl_2=Label(_cr.gameObject,"Double",-50,0);
		_cr.lbl_3=Label(_cr.gameObject,"Triple",50,0);
		_hud.m_PNLs=Board<PanelManager>(_game,_prefabs);
		_hud.m_PNLs.m_HUD=_hud;
		Button(_game,"BTN_Hint",_game,-150,-300);
		Button(_game,"BTN_Mark",_game,0,-300);
		Button(_game,"BTN_Pause",_game,150,-300);

		GameObject _go=Child(_game,"HintPanel");
		HintPanel _hp=_go.AddComponent<HintPanel>();
		_hp.go_Window=Child(_go,"Window");
		_hp.go_Window.SetActive(false);
		_hp.lbl_Num=Label(_hp.go_Window,"Num",0,50);
		_hp.go_YNbuttons=Child(_hp.go_Window,"YN");
		Button(_hp.go_YNbuttons,"BTN_YES",_go,-60,0);
		Button(_hp.go_YNbuttons,"BTN_NO",_go,60,0);
		_hp.go_GetHintsBTNs=Child(_hp.go_Window,"GetHints");
		Button(_hp.go_GetHintsBTNs,"BTN_More",_go,0,0);
		_hp.go_Roulette=Child(_go,"Roulette");
		_hp.hr_ROW=Roulette(_hp.go_Roulette,"RouletteRow",new Vector3(-200,130),new Vector3(0,-65));
		_hp.hr_COL=Roulette(_hp.go_Roulette,"RouletteCol",new Vector3(-130,200),new Vector3(65,0));
		_hp.go_StopBTN=Button(_go,"BTN_StopRoulette",_go,0,-250);

		_go=Child(_game,"HintShop");
		_go.AddComponent<UIPanel>();
		HintShop _hs=_go.AddComponent<HintShop>();
		_hs.go_Opts=Child(_go,"Opts");
		_hs.go_Video=Button(_hs.go_Opts,"BTN_PlayHintVideo",_go,0,50);
		UILabel _loading=Label(_hs.go_Opts,"VideoLoading",0,50);
		_loading.text="Loading video";
		_hs.go_VideoLoading=_loading.gameObject;
		Button(_hs.go_Opts,"BTN_HintDLC",_go,0,-50);
		_hs.lbl_DLCprice=Label(_hs.go_Opts,"Price",100,-50);
		_hs.go_Feedback=Child(_go,"Feedback");
		Label(_hs.go_Feedback,"FBLabel1",0,50);
		Label(_hs.go_Feedback,"FBLabel2",0,-50);
		_hs.go_CloseBTN=Button(_go,"BTN_Close",_go,0,-200);

		_go=Child(_game,"Pause");
		PauseScreenBH _ps=_go.AddComponent<PauseScreenBH>();
		_gc.m_Pause=_ps;
		_ps.m_GC=_gc;
		_ps.m_Fader=Child(_go,"Fader").AddComponent<FaderBH>();
		_ps.UI_Panel=_go.AddComponent<UIPanel>();
		_ps.UI_Panel.alpha=0;
		_ps.UI_BG=Sprite(_go,"BG","pause_bg");
		_ps.UI_BG.enabled=false;
		_ps.go_BTNS=Child(_go,"Buttons");
		_ps.go_BTNS.SetActive(false);
		_ps.BTN_continue=Button(_ps.go_BTNS,"BTN_Continue",_go,0,50,"ContinueClicked").AddComponent<ButtonBH>();
		_ps.BTN_title=Button(_ps.go_BTNS,"BTN_Title",_go,0,-50,"TitleClicked").AddComponent<ButtonBH>();
		Button(_ps.go_BTNS,"BTN_Donate",_go,0,-150,"DonateClicked");
		GameObject _opts=Child(_go,"Options",0,-250);
		_opts.AddComponent<Options>();
		Button(_opts,"BTN_Music",_opts,0,0);
	}

	static void BuildTutorial(GameObject _screens){
		GameObject _go=Child(_screens,"Tutorial");
		TutorialBH _tut=_go.AddComponent<TutorialBH>();
		GameObject _prefabs=Child(_go,"Prefabs");
		_prefabs.SetActive(false);
		_tut.lbl1=Label(_go,"lbl1",0,300);
		_tut.lbl2=Label(_go,"lbl2",0,250);
		_tut.go_BTN=Button(_go,"BTN_NEXT",_go,0,-300);
		_tut.go_Example1=Example(_go,"Example1","example_crystals");
		_tut.go_Example2=Example(_go,"Example2","example_bomb");
		_tut.go_Example3=Example(_go,"Example3","example_strike");
		_tut.go_Bye=Example(_go,"Bye","bye");
		_tut.m_PNLs=Board<TutorialPanels>(_go,_prefabs);
		_tut.m_PNLs.go_Explosion=Particles(_prefabs,"Explosion");
	}

	//the board with its panel, slider and particle prefabs and the shared slider guide
	static T Board<T>(GameObject _screen, GameObject _prefabs) where T : PanelManager, new() {
		GameObject _board=Child(_screen,"Board");
		T _mgr=_board.AddComponent<T>();
		_mgr.m_UIPanel=_board.AddComponent<UIPanel>();
		_mgr.m_UIPanel.alpha=0;
		GameObject _guide=Example(_board,"Guide","guide");
		_mgr.go_SliderH=Slider(_prefabs,"sliderH",_guide);
		_mgr.go_SliderV=Slider(_prefabs,"sliderV",_guide);
		_mgr.ps_GetCr23=Particles(_prefabs,"Sparkle").GetComponent<ParticleSystem>();

		GameObject _go=Child(_prefabs,"Panel");
		PanelBH _p=_go.AddComponent<PanelBH>();
		_p.m_MGR=_mgr;
		_p.spr_Panel=Sprite(_go,"Sprite","panel1");
		_p.UI_Bomb=Sprite(_go,"Crystal","crystal_empty");
		_p.txt_Num=Label(_go,"Num",0,0);
		_p.UI_Mark=Sprite(_go,"Mark","mark");
		_p.ui_MSG=Message(_go,"JustClicked",UIButtonMessage.Trigger.OnClick);
		_mgr.go_Panel=_go;
		return _mgr;
	}

	static GameObject Slider(GameObject _prefabs, string _sprite, GameObject _guide){
		GameObject _go=Child(_prefabs,_sprite);
		SliderBH _s=_go.AddComponent<SliderBH>();
		_s.go_Guide=_guide;
		_s.spr_Panel=Sprite(_go,"Sprite",_sprite);
		_s.txt_Num=Label(_go,"Num",0,0);
		Message(_go,"ShowGuide",UIButtonMessage.Trigger.OnPress);
		Message(_go,"HideGuide",UIButtonMessage.Trigger.OnRelease);
		return _go;
	}

	static GameObject Particles(GameObject _prefabs, string _name){
		GameObject _go=Child(_prefabs,_name);
		_go.AddComponent<ParticleSystem>().duration=1f;
		_go.AddComponent<ParticleAutoDestroy>();
		return _go;
	}

	static HintRoulette Roulette(GameObject _parent, string _name, Vector3 _start, Vector3 _move){
		HintRoulette _hr=Sprite(_parent,_name,"roulette").gameObject.AddComponent<HintRoulette>();
		_hr.v3_LimitStart=_start;
		_hr.v3_Move=_move;
		_hr.v3_LimitEnd=_start+_move*4;
		_hr.str_Area="UI";
		_hr.str_SFX="RouletteStep";
		return _hr;
	}

	static GameObject Child(GameObject _parent, string _name, float _x=0, float _y=0){
		GameObject _go=new GameObject(_name);
		_go.transform.parent=_parent.transform;
		_go.transform.localPosition=new Vector3(_x,_y);
		return _go;
	}
	static UILabel Label(GameObject _parent, string _name, float _x, float _y){
		return Child(_parent,_name,_x,_y).AddComponent<UILabel>();
	}
	static UISprite Sprite(GameObject _parent, string _name, string _sprite, float _x=0, float _y=0){
		UISprite _s=Child(_parent,_name,_x,_y).AddComponent<UISprite>();
		_s.spriteName=_sprite;
		return _s;
	}
	static GameObject Example(GameObject _parent, string _name, string _sprite){
		GameObject _go=Sprite(_parent,_name,_sprite).gameObject;
		_go.SetActive(false);
		return _go;
	}
	//a button is named after its handler unless the handler is given
	static GameObject Button(GameObject _parent, string _name, GameObject _target, float _x, float _y, string _fn=null){
		GameObject _go=Sprite(_parent,_name,"button",_x,_y).gameObject;
		Message(_go,_fn??_name,UIButtonMessage.Trigger.OnClick).target=_target;
		return _go;
	}
	static UIButtonMessage Message(GameObject _go, string _fn, UIButtonMessage.Trigger _trigger){
		UIButtonMessage _m=_go.AddComponent<UIButtonMessage>();
		_m.functionName=_fn;
		_m.trigger=_trigger;
		return _m;
	}

	static AudioPack Pack(string _name){
		AudioPack _p=new AudioPack();
		_p.name=_name;
		_p.clip=AudioClip.Create(_name,1,1,44100,false);
		return _p;
	}
	static AudioSection Section(string _name, params string[] _clips){
		AudioSection _s=new AudioSection();
		_s.name=_name;
		_s.packs=System.Array.ConvertAll(_clips,Pack);
		return _s;
	}
}
