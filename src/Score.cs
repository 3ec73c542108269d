/*
 * Keeps the score in PlayerPrefs under KEY_SCORE and shows it on the label; Start adds 0 only to
 * show it.
 */
using UnityEngine;

public class Score : MonoBehaviour {
	public UILabel label;

	// Use this for initialization
	void Start () {
		Increate (0);
	}

	public void Increate(int n){
		PlayerPrefs.SetInt ("KEY_SCORE", PlayerPrefs.GetInt ("KEY_SCORE") + n);
		label.text = PlayerPrefs.GetInt ("KEY_SCORE") + string.Empty;
	}

	public bool CheckScore(){
		return PlayerPrefs.GetInt ("KEY_SCORE") > 0;
	}
}
