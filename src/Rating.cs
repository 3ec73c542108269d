/*
 * Fetches the leaderboard from the score server, sending the saved name and score, and places one
 * row prefab per entry under root. DataRating pairs a name with a score string. Refresh starts the
 * request and a 10-second limit that Update enforces through loadsucess. Start calls Refresh only
 * when the player is logged in. ProcessData reads the reply as whitespace-separated tokens: the
 * player's place first, then name and score pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using System.Collections;

public class DataRating{
	public string name;
	public string value;
	public DataRating(string name,string value){
		this.name = name;
		this.value = value;
	}
}

public class Rating : MonoBehaviour {
	private const float waitTime = 10.0f;
	private const float top = 90.0f;
	private WWW httpRequestGameInfo;
	private string position;
	private ArrayList listUser;
	public GameObject root;
	public UILabel load;
	public UILabel you;
	private int loadsucess;
	private float count;
	private float elapsedTime;
	private bool onclick;
	private bool top5;
	// Use this for initialization
	void Start () {
		loadsucess = -2;
		if (PlayerPrefs.GetInt ("KEY_LOGIN") == 1)
						Refresh ();
	}

	public void Refresh(){
		listUser = new ArrayList();
		StartCoroutine("LoadHTML");
		loadsucess = 0;
		elapsedTime = 0;
		top5 = false;
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("gamePlay");	
		}
		if (loadsucess == 0) {
						load.text = "Loading...";
						elapsedTime = elapsedTime + Time.deltaTime;
						if (elapsedTime >= waitTime) {
								StopCoroutine ("LoadHTML");
								httpRequestGameInfo.Dispose ();
								httpRequestGameInfo = null;
								loadsucess = -1;
						}
				}
		if (loadsucess == 1) {
			load.text = string.Empty;
		}
		if (loadsucess == -1) {
			load.text = "Please check you network and reload!!!";
		}
	}

	public void OnClick(){
		onclick = true;
	}

	public IEnumerator LoadHTML() {
		string url = "http://scores.example/whothat2/?U=" + Uri.EscapeDataString (PlayerPrefs.GetString ("KEY_NAME")) + "&S=" + PlayerPrefs.GetInt ("KEY_SCORE");
		httpRequestGameInfo = new WWW (url);
		yield return httpRequestGameInfo;
		if (httpRequestGameInfo != null && string.IsNullOrEmpty (httpRequestGameInfo.error)) {
			ProcessData (httpRequestGameInfo.text);
		}
	}

	private void ProcessData(string text){
		// Split() with no arguments splits on any whitespace. Take a reply of a place and five
		// pairs: the two "..." tokens become row 6, and the appended name and score become row 7.
		string[] results = (text + " ... ...").Split ().Concat (new[] { PlayerPrefs.GetString("KEY_NAME"), string.Empty + PlayerPrefs.GetInt("KEY_SCORE") }).ToArray ();
		// This copy of the text is only written to the log.
		text += " ... ... " + PlayerPrefs.GetString("KEY_NAME") + " " + PlayerPrefs.GetInt("KEY_SCORE");
		you.text = "You : " + results [0];
		Debug.Log ("text=" + text);
		loadsucess = 1;
		
		//0 : you place, 1 : top 1 username, 2 : top 1 score, 3 : top2 username.....
		int ypos = int.Parse (results [0]);
		// i walks the name positions 1, 3, 5 and so on, and (i+1)/2 is the 1-based row. For i = 5
		// (row 3), y = 90 - 125/2 = 90 - 62 = 28 after integer division.
		for (int i=1; i<results.Length-1; i+=2) {
			listUser.Add (new DataRating(results[i],results[i+1]));		
			GameObject root = (GameObject)Instantiate(Resources.Load("TH", typeof(GameObject)));
			root.transform.parent = this.root.transform;
			root.transform.localPosition = new Vector3(0,top-25*i/2,0);
			root.transform.localScale = new Vector3(1,1,1);
			UILabel[] labels = root.GetComponentsInChildren<UILabel>();
			UISprite sprite = root.GetComponentInChildren<UISprite>();

			if (i == 1){
				sprite.spriteName = "bar_red";
			}

			// i < 10 limits this to rows 1 to 5. top5 is set so that the appended row 7 is dropped
			// when the player already appears.
			if((i+1)/2 == ypos && i < 10) {
				top5 = true;
				sprite.spriteName = "bar_green";
			}
			// Row 7 stands for the player. It is shown in green with the real place when the
			// player is outside the top five, and destroyed otherwise.
			if((i+1)/2 == 7){
				if(!top5){
				sprite.spriteName = "bar_green";}
				else {
					Destroy(root);
					continue;
				}

			}
			foreach(UILabel l in labels){
				// The prefab's labels are found by their placeholder texts "name", "stt" and
				// "score", which are replaced here.
				switch(l.text){
				case "name" : 
					l.text = results[i];
					break;
				case "stt" :
					if((i+1)/2 == 7) l.text = string.Empty + ypos; else
					l.text = (i/2+1) + string.Empty;
					break;
				case "score":
					l.text = results[i+1];
					break;
				}
			}
		}
	}
}
