using UnityEngine;
using System.Collections.Generic;

public class KeyChar : MonoBehaviour {
	public string key;
	public UILabel label;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void Onclick(){
		Debug.Log (key);
		// The "_" cursor is stripped, the text is edited, and the cursor is added back. "enter"
		// leaves the text without a cursor, as does "back" on empty text.
		string s = label.text;
		s = s.Replace ("_", string.Empty);
		switch (key) {
		case "enter":
			break;
		case "back":
			if(s.Length > 0){
				s = s.Remove(s.Length-1)+"_";
			}
			break;
		default:
			s += key + "_";
			break;
		}
		label.text = s;
	}
}
