using UnityEngine;

public class KeyBoard : MonoBehaviour {
	public SpringPosition board;
				
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {

	}

}
