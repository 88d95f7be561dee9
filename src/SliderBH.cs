/*
 * Shows one row or column total beside the board and moves a guide object into line with it.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Fenmevo/Slider")]
public class SliderBH : SpriteBH {
	public GameObject go_Guide;

	private bool b_Horiz;
	private bool b_Bomb;

	private Vector3 v3_guidepos;

	public void Setup(int _num, bool _horiz,bool _bomb){
		i_Num = _num;
		txt_Num.text=i_Num.ToString();
		b_Horiz = _horiz;
		b_Bomb=_bomb;
		// Only bomb-count sliders change sprite; total sliders keep the prefab's sprite.
		if(_horiz){
			if(_bomb){spr_Panel.spriteName="sliderBH";}
		}else{
			if(_bomb){spr_Panel.spriteName="sliderBV";}
		}
	}

	public void ShowGuide(){
		if(!go_Guide.activeInHierarchy){
			v3_guidepos = go_Guide.transform.position;
			// A horizontal slider sits beside a row, so the guide takes its y; a vertical one
			// takes its x.
			if(b_Horiz){
				v3_guidepos.y=gameObject.transform.position.y;
			}else{
				v3_guidepos.x=gameObject.transform.position.x;
			}
			go_Guide.transform.position = v3_guidepos;
			go_Guide.SetActive(true);
		}
	}
	public void HideGuide(){
		if(go_Guide.activeInHierarchy){
			go_Guide.SetActive(false);
		}
	}

}
