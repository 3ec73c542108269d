// Stand-ins for the ad plug-in and the rate prompt: they show nothing, they say what would show.
using UnityEngine;

public class SA_Singleton<T> where T : new () {
	public static T instance = new T ();
}

public class UM_AdManager {
	public void StartInterstitialAd () {
		Debug.Log ("ad: an interstitial ad would show");
	}
}

public class UniRate {
	public static UniRate Instance = new UniRate ();

	public void ShowPrompt () {
		Debug.Log ("rate: the store's rate prompt would open");
	}
}
