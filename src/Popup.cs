/*
 * Fills the hint prompt, hiding the Yes button when Score.CheckScore is false. It slides the panel
 * in or out by setting its SpringPosition target.
 */
using UnityEngine;

public class Popup : MonoBehaviour {
	public SpringPosition spring;
	public UILabel answer;
	public Score score;
	public GameObject yes;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void LoadPopup(string pokename){
		if(!score.CheckScore()){
			answer.text = "Not enough ruby!";
			yes.SetActive(false);
		}
		else {
		answer.text = "1 ruby to get 1 letter!";
		yes.SetActive(true);
		}
		spring.target = new Vector3 (0f,  20, 0);
		spring.enabled = true;
	}

	public void UnloadPopup(){
		spring.target = new Vector3 (0f,  -150, 0);
		spring.enabled = true;
	}
}
