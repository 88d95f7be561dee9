using UnityEngine;

public partial class PanelGenerator : MonoBehaviour {
	/// <summary>
	/// Writes the board and the markers, a row a line, into str_Panels and str_Sliders and logs them.
	/// </summary>
	static void logArray(){
		str_Panels=string.Empty;
		str_Sliders=string.Empty;
		for(int i=0;i<5;i++){
			for(int j=0;j<5;j++){
				str_Panels+=a_Nums[i,j]+" ";
			}
			str_Panels+="\n";
		}
		for(int i=0;i<4;i++){
			for(int j=0;j<5;j++){
				str_Sliders+=a_Sliders[i,j]+" ";
			}
			str_Sliders+="\n";
		}
		Debug.Log(str_Panels+str_Sliders);
	}
}
