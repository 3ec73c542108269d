/*
 * Runs one guessing round as a per-frame state machine on status. In state 0 it shows the question
 * sprite, in state 5 it shows the outcome and waits, and in state 3 it spins a placeholder and
 * then starts the next level. Start restores the saved level, creates Data and the label and
 * button lists, then calls Init. Init takes the answer for that level and has Words and Results
 * build their rows. ShowScore switches to state 5 from outside. A correct answer advances and
 * saves the level and adds 3 to the score.
 */
using UnityEngine;
using System.Collections;

public class Image : MonoBehaviour {
	private int pick = -1;

	public SpriteRenderer backGround;
	public GameObject root;
	public ArrayList listAtlas;
	public UIAtlas atlasMain;

	public ArrayList listUILabel;
	public ArrayList listUIButton;

	public UIAtlas a0;
	private Data data;

	
	public UILabel lA;
	public UILabel lB;
	public UILabel lC;
	public UILabel lD;

	public UIButton bA;
	public UIButton bB;
	public UIButton bC;
	public UIButton bD;

	public int status;
	public Popup popup;
	public SpringPosition anwer;
	public Score score;
	public Clock clock;
	public UILabel welldone;
	public Words words;
	public Results results;
	public LevelBT levelButton;

	private int flag=0;
	private float wait;
	private bool bAnswer;
	private bool first=true;

	private float start=-1;

	// Use this for initialization
	void Start () {
		// A missing key reads as 0, the first level. The Level setter also writes the level
		// button, so levelButton must be assigned before Start.
		Level = UnityEngine.PlayerPrefs.GetInt ("KEY_LEVEL");
		listAtlas = new ArrayList ();
		data = new Data ();
		listAtlas.Add (a0);
		
		listUILabel = new ArrayList ();
		listUILabel.Add (lA);
		listUILabel.Add (lB);
		listUILabel.Add (lC);
		listUILabel.Add (lD);
		
		listUIButton = new ArrayList ();
		listUIButton.Add (bA);
		listUIButton.Add (bB);
		listUIButton.Add (bC);
		listUIButton.Add (bD);

		Init ();
	}

	private void LoadAnswer(){
		anwer.target = new Vector3 (6.47f, -28, 0);
		anwer.enabled = true;
	}
	
	private void UnloadAnswer(){
		anwer.target = new Vector3 (6.47f, -200, 0);
		anwer.enabled = true;
	}

	/// <summary>
	/// Clears the per-round state for the current Level. Because HelpCount goes back to 0, hints
	/// start again from the first letter.
	/// </summary>
	public void Init(){
		HelpCount = 0;
		ans = data.GetDataLevel (Level);
		words.GenWords(ans);
		results.GenLineResult(ans);
		Debug.Log (ans);
		welldone.text = string.Empty;
		bAnswer = false;
		flag = 0;
		pick = -1;
	}
	
    Sprite sprite;
	// Update is called once per frame
	void Update () {
		switch (status){
		case 0:
               // The sprite is cached and is reloaded only after state 3 clears it, so
               // Resources.Load runs once per round.
               if (sprite == null) { 
                    sprite = Resources.Load<Sprite>("Res/" + ans + "0"); 
                }
                backGround.sprite = sprite;
			wait = 1f;
			break;
		case 5:
			if (score_show == null && first) {
				score_show = (GameObject)Instantiate(Resources.Load("LScore", typeof(GameObject)));
				UILabel l = score_show.GetComponent<UILabel>();
				if(!bAnswer){
					l.color = Color.red;
                    l.text = string.Empty;
                    welldone.text = "Incorect";
                    SoundManager.playOneShot(SoundManager.Instance.fail);  
                }
				else{
					welldone.text = "Well-done";
                    SoundManager.playOneShot(SoundManager.Instance.win);
					
					// If the level index is 4, 5 is stored and the button then reads Level 6.
					Level++;
					PlayerPrefs.SetInt("KEY_LEVEL",Level);
					score.Increate(3);
				}
				
				score_show.transform.localScale = new Vector3(1, 1, 1);
				Destroy(score_show, 2);
				first = false;
			}
			
			// A wrong answer moves to state 1, which no case handles, so Update then does nothing.
			// A right answer moves to state 3 with a 1.5-second wait.
			if(waitTime ()){
				welldone.text = string.Empty;
				first = true;
				status = 1;

				if(bAnswer){
				status = 3;
				wait = 1.5f;
				backGround.sprite = Resources.Load<Sprite>("Res/qmark");
				}
			}
			break;
		case 3:
			Vector3 v = backGround.transform.localEulerAngles;
			v.y += 2;
			backGround.transform.localEulerAngles = v;
            
			if(waitTime()){
				
				status = 0;
                sprite = null;
				// Reset clears the old round's buttons and rows before Init builds the new ones.
				Reset();
				clock.Reset();
				Init();
				backGround.transform.localEulerAngles = Vector3.zero;
			}
			break;
		}
	}

	private void Reset(){
		foreach (UIButton b in listUIButton) {
			b.normalSprite = "item";
		}
		foreach (UILabel l in listUILabel) {
			l.color = Color.white;
		}
		pick = -1;
		bAnswer = false;
		results.OnReset ();
		words.OnReset ();
	}

	private void PopUp(){
	}
	public int Level{
		get{
			return level;
		}
		set{
			levelButton.SetLevel (value+1);
			level = value;
		}
	}

	public int HelpCount{
		get{
			// -1 signals that every result position has had a hint; ButtonAnswer checks for it
			// before revealing a letter.
			if(helpCount >= results.Lenght){
				return -1;
			}
			return helpCount;
		}
		set{
		    helpCount = value;
		}
	}

	/// <summary>
	/// The first call starts the timer, and a true result clears it. A state that waits on it must
	/// keep polling every frame until it returns true.
	/// </summary>
	private bool waitTime(){
		if (start == -1) {
			start = Time.time;		
		}
		if (wait <= Time.time - start) {
			start = -1;
			return true;
		}
		return false;
	}

	public void ShowScore(bool answer){
		status = 5;
		this.bAnswer = answer;
	}

	private int helpCount;
	private string ans;
	private int level;

	private int count;

	private GameObject score_show;
	private int right;
}
