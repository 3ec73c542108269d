/*
 * Holds four dto choices and an int marking the correct one; only the five-argument constructor
 * fills them.
 */
using UnityEngine;

public class Answer {
	public dto A;
	public dto B;
	public dto C;
	public dto D;
	public int answer;

	public Answer(){
	}

	public Answer(dto A,dto B,dto C,dto D,int answer){
		this.A = A;
		this.B = B;
		this.C = C;
		this.D = D;
		this.answer = answer;
	}
}
