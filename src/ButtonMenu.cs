using UnityEngine;

public class ButtonMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Scene names must match scenes added to the build settings.
	/// </summary>
	public void OnclickStart(){
		Application.LoadLevel ("gamePlay");
	}

	public void OnclickMenu(){
        // The interstitial is requested before the scene load when leaving to the menu.
        SA_Singleton<UM_AdManager>.instance.StartInterstitialAd();
        Debug.Log("OnclickMenu");
		Application.LoadLevel ("menu");
	}

	public void OnclickRate(){
		UniRate.Instance.ShowPrompt();
	}

	public void OnclickRating(){
		Application.LoadLevel ("rating");
	}
}
