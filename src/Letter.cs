/*
 * Moves a tile between the Words row and the Results slots: clicking a placed tile frees its slot,
 * while an unplaced one fills the first free slot, or does nothing when none is free.
 */
using UnityEngine;

public class Letter : MonoBehaviour {
	public UILabel label;
	public Words words;
	public Results results;

	public void OnClickButton(){
		int i = System.Array.IndexOf (results.arrResult, this);
		if (i >= 0) {
			transform.parent = words.transform;
			results.Put (i, null);
		}
		else {
			OnTip (System.Array.IndexOf (results.arrResult, null) + 1);
		}
	}

	public void OnTip(int n){
		if (n < 1)
			return;
		if (System.Array.IndexOf (results.arrResult, this) >= 0)
			OnClickButton ();
		transform.parent = results.transform;
		results.Put (n - 1, this);
	}
}
