using UnityEngine;

/// <summary>
/// Shows how many double and triple crystals of the board are found.
/// </summary>
public class CrystalMGR : MonoBehaviour {
	public static CrystalMGR Instance;
	public UILabel lbl_2;
	public UILabel lbl_3;
	private int i_2,i_3,i_Found2,i_Found3;

	void Awake(){
		Instance=this;
	}

	public void Setup(int _total, int _2, int _3){
		i_2=_2;
		i_3=_3;
		i_Found2=0;
		i_Found3=0;
		UpdateLabels();
	}

	public void Add(int _num){
		if(_num==2){i_Found2++;}
		if(_num==3){i_Found3++;}
		UpdateLabels();
	}

	void UpdateLabels(){
		lbl_2.text=i_Found2+"/"+i_2;
		lbl_3.text=i_Found3+"/"+i_3;
	}

	public static Color GetCrystalColor(int _num){
		if(_num==2){return new Color(1f,.8f,0f);}//FFCC00
		return new Color(0f,.6f,.2f);//009933
	}
}
