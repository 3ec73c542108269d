using UnityEngine;

public class LevelBT : MonoBehaviour {
	public UILabel label;
	
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Shows the level 1-based; Image passes Level + 1.
	/// </summary>
	public void SetLevel(int level){
		label.text = "Level " + level;
	}
}
