/*
 * Handles the yes and no buttons of the hint popup. Both buttons show the word row again and close
 * the popup; yes also reveals the next letter and costs one score point.
 */
using UnityEngine;

public class ButtonAnswer : MonoBehaviour {
	public Image image;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void CommonAction(){
		image.words.gameObject.SetActive(true);
		image.popup.UnloadPopup ();
	}

	public void OnClickYes(){
		CommonAction ();
		// HelpCount reads -1 once every result position has had a hint, so no further letter is
		// revealed or charged.
		if (image.HelpCount < 0)
			return;
		if (image.results.arrResult [image.HelpCount] != null) {
			image.results.arrResult [image.HelpCount].OnClickButton ();
		}
		image.words.arrRight [image.HelpCount].OnTip (image.HelpCount + 1);
		image.HelpCount++;
		image.score.Increate (-1);
	}

	public void OnClickNo(){
		CommonAction ();
	}
}
