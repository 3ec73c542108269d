/*
 * Holds the answer's slots and shows them as one label, with _ for an empty slot. GenLineResult
 * must run before Put. When no slot is empty, the row is compared with the answer ignoring case,
 * and the outcome goes to image.ShowScore.
 */
using UnityEngine;

public class Results : MonoBehaviour {
	public Image image;
	public UILabel label;
	public Letter[] arrResult;
	private string ans;

	public int Lenght{
		get{
			return arrResult.Length;
		}
	}

	public void GenLineResult(string ans){
		this.ans = ans;
		arrResult = new Letter[ans.Length];
		label.text = new string ('_', ans.Length);
	}

	public void OnReset(){
		GenLineResult (ans);
	}

	public void Put(int i, Letter letter){
		arrResult [i] = letter;
		string s = string.Empty;
		foreach (Letter l in arrResult) {
			s += l == null ? "_" : l.label.text;
		}
		label.text = s;
		if (s.IndexOf ('_') < 0) {
			image.ShowScore (string.Compare (s, ans, true) == 0);
		}
	}
}
