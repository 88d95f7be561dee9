// Stand-ins for the ad, billing, connectivity and analytics services, which are not rebuilt: an ad
// is always ready and plays to its end; there is no store, so a purchase answers Canceled (unpaid)
// unless a test's own call sets Y_IAP.Instance.status.
using System.Net.NetworkInformation;
using UnityEngine;

public static class YT_Connect {
	public static bool IsOnline = NetworkInterface.GetIsNetworkAvailable();
}

public enum Y_ADType { RewardVideo }
public enum Y_ADVideoResult { Finished, Skipped }

public class Y_Ads {
	public static readonly Y_Ads Instance = new Y_Ads();
	public bool HasAd(Y_ADType type, bool reward){ return true; }
	public void ShowAd(Y_ADType type, GameObject target){
		target.SendMessage("OnRewardVideoCompleted", Y_ADVideoResult.Finished);
	}
}

public enum ItemPurchaseStatus { Purchased, Canceled }

public class IAPpurchase {
	public string id;
	public string formattedPrice = string.Empty;
	public ItemPurchaseStatus status;
}

public class Y_IAP {
	public static readonly Y_IAP Instance = new Y_IAP();
	public ItemPurchaseStatus status = ItemPurchaseStatus.Canceled;
	public bool IsInitialized(){ return false; }
	public IAPpurchase GetItem(string id){ return new IAPpurchase { id = id }; }
	public void BuyItem(string id, GameObject target){
		target.SendMessage("OnIAPDone", new IAPpurchase { id = id, status = status });
	}
}

public static class AnalyticsBH {
	public static void SendEvent(string category, string action, string label, int value){
		Debug.Log("event " + category + " " + action + " " + label + " " + value);
	}
}
