/*
 * Slides a shop panel in from local x 2000 to 0 and offers two ways to get hints: a reward video
 * and a purchase of 10 hints. While an ad or store request is pending, Update animates dots after
 * a waiting message. It also polls until a video ad is ready and shows the video button once one
 * is. Closing slides the panel out. The panel then sends the object that opened it one message:
 * OnGotVideoHint if a video finished, otherwise OnGotDLC if a purchase went through, otherwise
 * OnHintWindowClosed. The UIPanel is turned off whenever the shop is hidden.
 */
using UnityEngine;

public class HintShop : MonoBehaviour 
{
	public static 	string 		str_DLC;
	public static 	HintShop 	Instance;
	private UIPanel 			UIP;
	public 			GameObject	go_Opts;
	public 			GameObject	go_Feedback;
	public 			GameObject	go_CloseBTN;
	public 			GameObject	go_Video;
	public 			GameObject	go_VideoLoading;
	public 			GameObject	go_RestoreBTN;
    private 		UILabel		lbl_FB1;
    private 		UILabel		lbl_FB2;
    public 			UILabel		lbl_DLCprice;
	private 		bool		b_Shown;
	private 		string		str_Wait = string.Empty;
	private 		string		str_Load = string.Empty;
	/// <summary>
	/// Seconds between dot updates of the loading text.
	/// </summary>
	private 		float		f_goal = 0.2f;
	private			bool		b_Wait4VideoLoad;
	private 		bool		b_Loading;
	private 		float		f_elapsed;
	private 		int			dotcounter;
	private 		bool		b_SawVideo;
	private 		bool		b_BoughtDLC;

	private 		GameObject	go_Target;
	
	public void Awake()
	{
		Instance 				= this;
		UIP						= transform.GetComponent<UIPanel>();
        lbl_FB1					= go_Feedback.transform.Find("FBLabel1").GetComponent<UILabel>();
        lbl_FB2					= go_Feedback.transform.Find("FBLabel2").GetComponent<UILabel>();
		transform				.localPosition = new Vector3(2000f, 0f, 0f);
		UIP						.enabled = false;
		go_CloseBTN				.SetActive(false);
		go_Video				.SetActive(false);
		go_Feedback				.SetActive(false);
	    go_Opts					.SetActive(false);
	    go_VideoLoading			.SetActive(false);
	}

	void Start()
	{
	}

	void Update()
	{
		if (b_Loading)
		{
			if (f_elapsed < f_goal)
			{
				f_elapsed		+= Time.deltaTime;
				return;
			}
			
			f_elapsed			= 0;

			// dotcounter runs 1, 2, 3, 0, so every 0.2 s the label reads the wait text with ".",
			// "..", "...", then none.
			dotcounter			++;

			str_Load			= string.Empty;

			if (dotcounter == 4)
				dotcounter		= 0;
			
			if (dotcounter > 0)
			{
				for(int i = 0; i < dotcounter ; i++)
				{
					str_Load	+= ".";
				}
			}

			lbl_FB1				.text = str_Wait + str_Load;			
		}
		else if (b_Wait4VideoLoad)
		{
			// Polling stops as soon as the shop is hidden, so a closed panel never shows the video
			// button later.
			if (!b_Shown)
			{
				b_Wait4VideoLoad = false;
				go_VideoLoading		.SetActive(false);
				return;
			}
			if (Y_Ads.Instance.HasAd(Y_ADType.RewardVideo, true))
			{
			    b_Wait4VideoLoad = false;
				go_VideoLoading		.SetActive(false);
				go_Video			.SetActive(true);
			}
		}
	}

	public void Toggle(bool b, GameObject go = null)
	{
		b_Shown				= b;

		if (b)
		{
			UIP				.enabled = true;
			go_Video			.SetActive(false);
			// In the editor the video button always shows. Offline, neither it nor the loading
			// marker shows, and OnToggled explains the problem instead.
			if (Application.isEditor)
			{
				go_Video		.SetActive(true);
			}
			else
			{
				if (YT_Connect.IsOnline)
				{
				    if (Y_Ads.Instance.HasAd(Y_ADType.RewardVideo, true))
				    {
						go_VideoLoading.SetActive(false);
				    	go_Video		.SetActive(true);
				    }
				    else
				    {
				    	go_VideoLoading	.SetActive(true);
						b_Wait4VideoLoad = true;
				    }
				}
			}
	        lbl_FB1				.text = string.Empty;
	        lbl_FB2				.text = string.Empty;
			// Both result flags reset on every opening, so NotifyTarget reports only what happened
			// during this visit.
			b_SawVideo			= false;
			b_BoughtDLC		    = false;

		}

		if (go != null)
			go_Target 			= go;
		
		// The panel is never deactivated; it is moved 2000 units off to the side, and OnToggled
		// runs when the 0.5 s slide ends.
		float x					= b ? 0 : 2000f;
		iTween					.MoveTo(gameObject, iTween.Hash(	"x",				x,
																	"isLocal",			true,
																	"time",				0.5f, 
																	"oncomplete",		"OnToggled"));
	}

	void OnToggled()
	{
		if (b_Shown)
		{
			if (YT_Connect.IsOnline)
			{
				// The price label is filled only once the store is ready; otherwise it keeps
				// whatever text it already had.
				if (Y_IAP.Instance.IsInitialized())
				{
					lbl_DLCprice	.text = Y_IAP.Instance.GetItem("Hints10").formattedPrice;
				}
				go_Opts				.SetActive(true);
				go_CloseBTN			.SetActive(true);
			}
			else
			{
				go_Feedback			.SetActive(true);
		        lbl_FB1				.text = "Sorry!\nYour device\nis not online!";
		        lbl_FB2				.text = "Please check\nyour connection\nand try again!";
				go_CloseBTN			.SetActive(true);
			}
			TFGod					.ToggleTouch(true);
		}
		else
		{
			UIP					.enabled = false;
			NotifyTarget	();
		}
	}

		
	void NotifyTarget()
	{
		if (go_Target != null)
		{
			// A finished video wins over a purchase in the same visit, and each visit sends only
			// one of the three messages.
			if (b_SawVideo)
			{
			    go_Target.SendMessage	("OnGotVideoHint");
			}
			else if (b_BoughtDLC)
			{
		        go_Target.SendMessage	("OnGotDLC");
			}
			else
			{
		        go_Target.SendMessage	("OnHintWindowClosed");
			}
		}
	}

	void BTN_PlayHintVideo()
	{
		go_Opts			.SetActive(false);
		go_Feedback		.SetActive(true);
		str_Wait		= "Waiting for\nvideo";
		b_Loading	    = true;
		if (Application.isEditor)
		{
			// The editor skips the ad call and feeds the handler a Finished result directly.
			OnRewardVideoCompleted(Y_ADVideoResult.Finished);
		}
		else
		{
			Y_Ads.Instance.ShowAd(Y_ADType.RewardVideo, gameObject);
		}
	}

	void BTN_HintDLC()
	{
		go_Opts			.SetActive(false);
		go_Feedback		.SetActive(true);
		
		if (Application.isEditor)
		{
			// The editor fakes a successful purchase, so the count goes up by 10 with no store
			// involved.
			IAPpurchase iap = new IAPpurchase();
			iap.status	= ItemPurchaseStatus.Purchased;
			OnIAPDone(iap);
		}
		else
		{
			str_Wait		= "Contacting\nstore";
			b_Loading	    = true;
			Y_IAP.Instance	.BuyItem("Hints10", gameObject);
		}
	}	

	void BTN_Close()
	{
		go_CloseBTN					.SetActive(false);
		go_Feedback					.SetActive(false);
		go_Opts						.SetActive(false);
		Toggle						(false);
	}
	
	void OnRewardVideoCompleted(Y_ADVideoResult res)
	{
	    // Stopping the loading flag freezes the dot animation, so the result text set below stays
	    // on screen.
	    b_Loading				= false;

		if (res == Y_ADVideoResult.Finished)
		{
	        AnalyticsBH				.SendEvent("Ad_RewardVideo", "Watched", string.Empty, 1);	
			AudioStore				.PlayS("TITLE", "BTNstart");
	        lbl_FB1					.text = "Thank you!\n";
	        lbl_FB2					.text = "You got an extra hint!";
			b_SawVideo				= true;			
		}
		else
		{
	        AnalyticsBH				.SendEvent("Ad_RewardVideo", "Skipped", string.Empty, 1);
			AudioStore				.PlayS("TITLE", "BTNno");
	        lbl_FB1					.text = "Oops!\nThe video was\nnot finished!";
	        lbl_FB2					.text = "Please check\nyour connection\nand try again!";
		}
		go_Feedback					.SetActive(true);
		go_CloseBTN					.SetActive(true);
	}

	void OnIAPDone(IAPpurchase iapp)
	{
	    b_Loading				= false;
		switch(iapp.status)
		{
			case ItemPurchaseStatus.Purchased:
	            AnalyticsBH		.SendEvent("IAP " + iapp.id, "Purchased", string.Empty, 1);	
				AudioStore		.PlayS("TITLE", "BTNstart");
		        lbl_FB1			.text = "Thank you!!\n";
		        lbl_FB2			.text = "You got 10 extra hints!";

		        // The 10 hints are added to the stored count straight away, before the shop
		        // closes; HintPanel then only refreshes its label.
		        PlayerPrefs		.SetInt("TutorialSet", PlayerPrefs.GetInt("TutorialSet", 0) + 10);
				b_BoughtDLC		= true;
				break;
			case ItemPurchaseStatus.Canceled:
				AudioStore		.PlayS("TITLE", "BTNno");
		        lbl_FB1			.text = "Transaction\nnot finished!";
		        lbl_FB2			.text = "No hints were purchased.";
				b_BoughtDLC		= false;
				break;
		}
	}	
}	
