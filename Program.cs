using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The host's part: builds the scene, opens the Title screen and plays the typed commands.
/// </summary>
public static class Program {
	static void Main(){
		Open();
		string _line;
		while((_line=Console.ReadLine())!=null && _line.Trim()!="quit"){
			Console.Write(Do(_line));
		}
	}

	public static void Open(){
		GameScene.Build();
		TFGod.instance.TransitionTo("Title",null,0,"AfterFadeFrom");
	}

	/// <summary>
	/// Plays one command and returns what it prints.
	/// </summary>
	public static string Do(string _line){
		string[] _w=_line.Trim().Split(' ');
		switch(_w[0]){
			case "tap": return Touch(_w[1],"OnClick",null);
			case "press": return Touch(_w[1],"OnPress",true);
			case "release": return Touch(_w[1],"OnPress",false);
			case "wait": Player.Run(float.Parse(_w[1],CultureInfo.InvariantCulture)); return string.Empty;
			case "show": return Show();
		}
		return "commands: tap NAME, press NAME, release NAME, wait SECONDS, show, quit\n";
	}

	static string Touch(string _name, string _msg, object _value){
		GameObject _go=GameObject.Find(_name);
		if(_go==null){return "no active "+_name+"\n";}
		if(!UICamera.Touch(_go,_msg,_value)){return "touch is off\n";}
		return string.Empty;
	}

	//one line per visible widget: its path and its text or sprite name
	static string Show(){
		StringBuilder _sb=new StringBuilder();
		foreach(UIWidget _w in Object.FindObjectsOfType<UIWidget>()){
			UILabel _l=_w as UILabel;
			if(!Visible(_w) || (_l!=null && _l.text==string.Empty)){continue;}
			string _path=_w.name;
			for(Transform _t=_w.transform.parent;_t!=null;_t=_t.parent){_path=_t.name+"/"+_path;}
			_sb.AppendLine(_path+" "+(_l!=null?_l.text.Replace("\n"," "):((UISprite)_w).spriteName));
		}
		return _sb.ToString();
	}

	static bool Visible(UIWidget _w){
		if(!_w.enabled || _w.alpha<=0){return false;}
		for(Transform _t=_w.transform;_t!=null;_t=_t.parent){
			UIPanel _p=_t.GetComponent<UIPanel>();
			if(_p!=null && (!_p.enabled || _p.alpha<=0)){return false;}
		}
		return true;
	}
}
