/*
 * Runs a modal prompt that spends one stored hint and then picks a row and a column by roulette.
 * Saying yes lowers the count under "TutorialSet" and scales the window shut. OnToggled then
 * starts two HintRoulette objects, which report back through HRfinished, HRbounced and HRcolored.
 * The bounce step asks PanelManager to apply the hint to the chosen row and column, and the fade
 * step sends OnHintWindowDismissed to the caller's object. When no hints are left, the window
 * opens HintShop instead, and HintShop answers through the OnHintWindowClosed, OnGotVideoHint and
 * OnGotDLC messages.
 */
using UnityEngine;

public class HintPanel : MonoBehaviour 
{
	public static 	HintPanel		Instance;
	public 			GameObject		go_Window;
	public 			GameObject		go_Roulette;
	public 			GameObject		go_YNbuttons;
	public 			GameObject		go_GetHintsBTNs;
	public 			GameObject		go_StopBTN;
	public 			UILabel			lbl_Num;
	/// <summary>
	/// Records which way the last toggle went, so OnToggled, called by iTween once the scale ends,
	/// knows whether the window was opened or closed.
	/// </summary>
	bool 							b_Shown;
	GameObject 						go_Target;
	/// <summary>
	/// Set once a hint is granted, whether spent from the stored count or earned by a video; it
	/// decides whether closing the window starts the roulettes or only notifies the target.
	/// </summary>
	bool 							b_Shuffle;
	bool							b_OnRoulette;

	public 			HintRoulette	hr_COL;
	public 			HintRoulette	hr_ROW;

	/// <summary>
	/// Each counter takes one callback per roulette, so the shared step fires on the second call
	/// and the counter resets for the next run; both the row and the column must report.
	/// </summary>
	int								i_RLcount;
	int								i_BounceCount;
	int								i_ColorCount;

	void Awake()
	{
		Instance 					= this;

		go_Roulette					.SetActive(false);
	    go_YNbuttons				.SetActive(false);
	    go_GetHintsBTNs				.SetActive(false);
	    go_StopBTN					.SetActive(false);
	}
	
	void Start()
	{
	}
	
	void Update()
	{
	}

	void UpdateHintNum()
	{
		lbl_Num.text 				= "x " + PlayerPrefs.GetInt("TutorialSet", 0);
	}

	public void ToggleHintWindow(bool b, GameObject go = null)
	{
		b_Shown 					= b;
		// Touch stays off for the 0.25 s scale; OnToggled turns it back on only after an opening.
		TFGod.ToggleTouch			(false);

		// A null go keeps the earlier target, which is how the closing calls reach the object that
		// opened the window.
		if (go != null)
			go_Target 				= go;

		if (b)
		{
			UpdateHintNum			();
			b_Shuffle				= false;
			// With at least one stored hint the yes/no choice shows; at zero or below, the buttons
			// that lead to HintShop show instead.
			if (PlayerPrefs.GetInt("TutorialSet", 0) > 0)
			{
				go_YNbuttons		.SetActive(true);
				go_GetHintsBTNs		.SetActive(false);
			}
			else
			{
				go_YNbuttons		.SetActive(false);
				go_GetHintsBTNs		.SetActive(true);
			}

			go_Window				.transform.localScale = Vector3.zero;
			go_Window				.SetActive(true);
			iTween.ScaleTo			(go_Window,	iTween.Hash("scale", Vector3.one,	"time",	0.25f, 
																						"oncomplete", "OnToggled", 
																						"oncompletetarget",gameObject));

		}
		else
		{	
			iTween.ScaleTo			(go_Window,	iTween.Hash("scale", Vector3.zero,	"time",	0.25f, 
																						"oncomplete", "OnToggled", 
																						"oncompletetarget",gameObject));
		}
	}

	public void HRfinished()
	{
		i_RLcount++;
		if (i_RLcount == 2)
		{
			i_RLcount 				= 0;

			i_BounceCount			= 0;
			hr_COL					.Bounce();
			hr_ROW					.Bounce();
			AudioStore.PlayS		("UI", "RouletteBounce");
		}
	}

	public void HRbounced()
	{
		i_BounceCount++;
		// HintRoulette.Bounce calls back at once rather than after its animation, so this fires
		// right after hr_ROW.Bounce, with both currentNum values final.
		if (i_BounceCount == 2)
		{
			go_StopBTN					.SetActive(false);
			i_BounceCount				= 0;
			PanelManager.Instance		.DoHintOnRow(hr_ROW.currentNum);
			PanelManager.Instance		.DoHintOnCol(hr_COL.currentNum);
		}
	}

	public void HRcolored()
	{
		i_ColorCount++;
		if(i_ColorCount == 2)
		{
			i_ColorCount				= 0;
			NotifyTarget				();
		}
	}

	void OnToggled()
	{
		if (b_Shown)
		{
			TFGod.ToggleTouch		(true);
		}
		else
		{	
			go_Window				.SetActive(false);

			if (b_Shuffle)
			{
				BeginRoulette		();
			}
			else
			{
				NotifyTarget		();
			}
		}
	}
		
	void NotifyTarget()
	{
		if (go_Target != null)
			go_Target				.SendMessage("OnHintWindowDismissed");
	}

	void BTN_YES()
	{
		PlayerPrefs					.SetInt("TutorialSet", PlayerPrefs.GetInt("TutorialSet", 0) - 1);
		b_Shuffle					= true;
		ToggleHintWindow			(false);
	}

	void BTN_NO()
	{
		ToggleHintWindow			(false);
	}

	void BTN_More()
	{
		go_GetHintsBTNs				.SetActive(false);
		HintShop.Instance			.Toggle(true, gameObject);
	}

	void OnHintWindowClosed()
	{
		go_GetHintsBTNs				.SetActive(true);
	}

	void OnGotVideoHint()
	{
		go_GetHintsBTNs				.SetActive(true);
		b_Shuffle					= true;
		// A watched video grants a hint without touching the stored count, so the roulette starts
		// straight away.
		ToggleHintWindow			(false);
	}

	void OnGotDLC()
	{
		go_GetHintsBTNs				.SetActive(false);
		go_YNbuttons				.SetActive(true);
		UpdateHintNum				();
	}

	void BTN_StopRoulette()
	{
		TFGod						.ToggleTouch(false);
		go_StopBTN					.SetActive(false);
		hr_COL						.StopRoulette();
		hr_ROW						.StopRoulette();
	}

	void BeginRoulette()
	{
		i_RLcount					= 0;
		go_Roulette					.SetActive(true);
		// Random.Range over ints excludes its maximum, so each roulette draws its own run of 30 to
		// 49 steps, and the two usually stop at different times.
		hr_ROW						.Setup(Random.Range(30, 50));
		hr_COL						.Setup(Random.Range(30, 50));
		// Touch is enabled so the stop button can be pressed while both roulettes spin.
		TFGod						.ToggleTouch(true);
		go_StopBTN					.SetActive(true);
	}
}
