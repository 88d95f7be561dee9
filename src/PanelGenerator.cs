/*
 * Builds a random 5x5 board for a level number and the row and column totals shown beside it.
 * makeArray scatters 2s and 3s adding up to a random target, then bombs (4), then fills the rest
 * with 1s, and makeSliders totals the result. Every result lives in static fields, so each call
 * overwrites the last board and a_Sliders has to be read after makeLevel.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class PanelGenerator : MonoBehaviour {
	public static string str_Panels=string.Empty;
	public static string str_Sliders=string.Empty;
	static int[,] a_Nums;
	public static int [,] a_Sliders;
	static List<int> l_N23;
	static int sumaTotal;

	/// <summary>
	/// A level outside 1 to 10 leaves all three values at zero, which gives a board of only 1s.
	/// </summary>
	public static int[,] makeLevel(int _lvlnum){
		int _min=0, _max=0, _b=0;
		switch(_lvlnum){
			case(1): _min=9; _max=11; _b=4;break;
			case(2): _min=9; _max=11; _b=5;break;
			case(3): _min=10; _max=12; _b=5;break;
			case(4): _min=11; _max=13; _b=6;break;
			case(5): _min=12; _max=14; _b=6;break;
			case(6): _min=13; _max=15; _b=7;break;
			case(7): _min=14; _max=16; _b=7;break;
			case(8): _min=15; _max=16; _b=8;break;
			case(9): _min=16; _max=18; _b=8;break;
			case(10): _min=17; _max=19; _b=9;break;
		}
		makeArray(_min,_max,_b);
		makeSliders();
		logArray();
		return a_Nums;
	}

	static void makeArray(int minN, int maxN,int Bmb){
		a_Nums = new int[5,5];
		int _placed=0,_row=0,_col=0;
		sumaTotal = Random.Range(minN,maxN+1);
		l_N23 = new List<int>();
		sort2n3();
		while(_placed<l_N23.Count){
			_row = Random.Range(0,5);
			_col = Random.Range(0,5);
			if(a_Nums[_row,_col]==0){
				a_Nums[_row,_col]=l_N23[_placed];
				_placed++;
			}
		}
		_placed=0;
		while(_placed<Bmb){
			_row = Random.Range(0,5);
			_col = Random.Range(0,5);
			if(a_Nums[_row,_col]==0){
				a_Nums[_row,_col]=4;
				_placed++;
			}
		}
		for(int i=0;i<=4;i++){
			for(int j=0;j<=4;j++){
				if(a_Nums[i,j]==0){
					a_Nums[i,j]=1;
				}
			}
		}
	}
	static void sort2n3(){
		int _s=0,_v=0;
		while(_s<sumaTotal){
			// While more than 4 remains, add a random 2 or 3; the last 2 to 4 are closed exactly.
			// For example, target 10 may go 3, 2, 3 and then a final 2.
			if(_s<sumaTotal-4){
				_v=Random.Range(2,4);
				_s+=_v;
				l_N23.Add(_v);
			}else{
				switch(sumaTotal-_s){
					case 2: l_N23.Add(2); break;
					case 3: l_N23.Add(3); break;
					case 4: l_N23.Add(2); l_N23.Add(2); break;
				}
				_s+=sumaTotal-_s;
			}
		}
	}

	static void makeSliders(){
		a_Sliders = new int[4,5];
		int _t=0,_b=0;
		for(int i=0;i<5;i++){
			_t=0;_b=0;
			for(int j=0;j<5;j++){
				switch(a_Nums[j,i]){
					case 1: case 2: case 3:
						_t+=a_Nums[j,i];
					break;
					case 4:
					_b+=1;
					break;
				}
			}
			// Row 0 holds each column's sum of non-bomb values, 1s included, and row 1 its bomb
			// count; rows 2 and 3 do the same for each board row.
			a_Sliders[0,i]=_t;
			a_Sliders[1,i]=_b;
		}
		for(int i=0;i<5;i++){
			_t=0;_b=0;
			for(int j=0;j<5;j++){
				switch(a_Nums[i,j]){
					case 1: case 2: case 3:
						_t+=a_Nums[i,j];
					break;
					case 4:
						_b+=1;
					break;
				}
			}
			a_Sliders[2,i]=_t;
			a_Sliders[3,i]=_b;
		}
	}
	void OnGUI(){
	}
}
