/*
 * Deals the answer's letters, upper-cased, onto distinct random tiles, which are kept in arrRight
 * in answer order, and deals random A to Z letters onto the rest; OnReset puts every tile back
 * under this object.
 */
using UnityEngine;
using System.Collections;

public class Words : MonoBehaviour {
	public Letter[] letters;
	public Letter[] arrRight;

	public void GenWords(string ans){
		ArrayList free = new ArrayList (letters);
		arrRight = new Letter[ans.Length];
		for (int i=0; i<ans.Length; i++) {
			int k = Random.Range (0, free.Count);
			arrRight[i] = (Letter)free[k];
			free.RemoveAt (k);
			arrRight[i].label.text = ans.Substring (i, 1).ToUpper ();
		}
		foreach (Letter l in free) {
			l.label.text = ((char)('A' + Random.Range (0, 26))).ToString ();
		}
	}

	public void OnReset(){
		foreach (Letter l in letters) {
			l.transform.parent = transform;
		}
	}
}
