using UnityEngine;

public class Help : MonoBehaviour {

	public Popup popup;
	public GameObject words;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Hides the word row while the popup is open; ButtonAnswer shows it again.
	/// </summary>
	public void OnClick(){
		words.SetActive (false);
		popup.LoadPopup (string.Empty);
	}
}
