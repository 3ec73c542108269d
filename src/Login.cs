/*
 * Slides the login panel in once when the saved login flag is 0, and slides it out after a
 * successful login. Finish then reloads the rating list. Each panel moves by setting a
 * SpringPosition target and enabling the spring.
 */
using UnityEngine;

public class Login : MonoBehaviour {
	public SpringPosition spring;
	public Rating rating;
	private int login;
	public SpringPosition board;
	public SpringPosition menu;

	// Use this for initialization
	void Start () {
		// GetInt returns 0 for a missing key, so the first run counts as not logged in. Setting
		// login to 0 in Update stops the panel from being loaded again.
		if (PlayerPrefs.GetInt ("KEY_LOGIN") == 0) {
			login = -1;
		}
		else {
			login = 1;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (login == -1 && spring != null) {
			LoadLogin();
			login = 0;
		}
	}

	public void LoadLogin(){
		spring.target = new Vector3 (-12f,  72.2f, 0);
		spring.enabled = true;
	}
	
	public void UnLoadLogin(){
		spring.target = new Vector3 (-400f,  72.2f, 0);
		spring.enabled = true;
	}

	private void LoadBoard(){
		board.target = new Vector3 (1f,  0, 0);
		board.enabled = true;
	}
	
	private void UnLoadBoard(){
		board.target = new Vector3 (1f,  -200, 0);
		board.enabled = true;
	}

	private void LoadMenu(){
		menu.target = new Vector3 (70,  -2 , 0);
		menu.enabled = true;
	}
	
	private void UnLoadMenu(){
		menu.target = new Vector3 (0,  -120 , 0);
		menu.enabled = true;
	}

	public void Finish(){
		rating.Refresh ();
	}
}
