using UnityEngine;

[AddComponentMenu("Scripts/Fenmevo/Sprite")]
public class SpriteBH : MonoBehaviour {
	public UISprite spr_Panel;
	public UILabel txt_Num;
	public int i_Num=-1;
	public int i_ID=-1;
	

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
