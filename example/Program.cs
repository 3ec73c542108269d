// Does the engine's part: builds the game's scenes and prefabs in code, as Unity's editor
// would have, loads the menu, then runs typed commands, each followed by one frame.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Reads one command per line until input ends or Application.Quit sets Engine.quit; Do runs
	/// one frame after each command.
	/// </summary>
	public static void Main () {
		Setup ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Do (line);
	}

	/// <summary>
	/// Registers the scenes and prefabs by name, then loads the menu. Clearing Engine.quit lets
	/// Setup run again after a run that quit, as the tests' base class does for each test.
	/// </summary>
	public static void Setup () {
		Engine.quit = false;
		Engine.Scene ("menu", Menu);
		Engine.Scene ("gamePlay", GamePlay);
		Engine.Scene ("rating", Rating);
		// A prefab's builder runs again on every Instantiate, so each instance is a new object
		// tree.
		Engine.Prefab ("LScore", () => Label ("LScore", null, "+3").gameObject);
		Engine.Prefab ("TH", () => {
			UISprite bar = Add<UISprite> ("TH", null);
			bar.spriteName = "bar";
			foreach (string s in new[] { "stt", "name", "score" })
				Label (s, bar.gameObject, s);
			return bar.gameObject;
		});
		Engine.Prefab ("SoundManager", () => {
			SoundManager sound = Add<SoundManager> ("SoundManager", null);
			sound.sourceSound = Add<AudioSource> ("sound", sound.gameObject);
			sound.sourceMusic = Add<AudioSource> ("music", sound.gameObject);
			// Gives each public AudioClip field of SoundManager a clip named after the field, so
			// printed plays name it; bgSounds is filled after this loop because it reads bg1 to
			// bg3.
			foreach (FieldInfo f in typeof (SoundManager).GetFields ().Where (f => f.FieldType == typeof (AudioClip)))
				f.SetValue (sound, new AudioClip { name = f.Name });
			sound.bgSounds = new[] { sound.bg1, sound.bg2, sound.bg3 };
			return sound.gameObject;
		});
		// LoadLevel only records the name; this Frame builds the menu and runs its first Start and
		// Update calls.
		Application.LoadLevel ("menu");
		Engine.Frame ();
	}

	public static void Do (string line) {
		// The added space keeps w[1] in range: "click" splits into "click" and an empty word, so a
		// bare command does not throw.
		string[] w = (line.Trim () + " ").Split (' ');
		switch (w[0]) {
		case "click":
			// Find only sees objects active in the hierarchy, so a button on a hidden panel prints
			// "no button".
			UIButton button = GameObject.Find (w[1])?.GetComponent<UIButton> ();
			if (button == null)
				Console.WriteLine ("no button " + w[1]);
			else
				button.onClick ();
			break;
		case "escape":
			Engine.Press (KeyCode.Escape);
			break;
		case "wait":
			// A missing or unparsable number leaves seconds at 0, so no frames run beyond the one
			// every command gets; the invariant culture makes "1.2" parse the same everywhere.
			float.TryParse (w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds);
			Engine.Run (seconds);
			break;
		case "show":
			foreach (Component c in UnityEngine.Object.FindObjectsOfType<Component> ()) {
				// A label shows only when it has text or a colour other than white, so empty text
				// in red prints as " (red)"; other components print nothing.
				string s = c switch {
					UILabel l when l.text != string.Empty || l.color != Color.white => l.text + (l.color == Color.white ? "" : " (" + l.color + ")"),
					SpriteRenderer r => r.sprite?.name,
					UISprite u => u.spriteName,
					SpringPosition p => "at " + p.transform.localPosition,
					_ => null
				};
				if (s != null)
					Console.WriteLine (Path (c.transform) + ": " + s);
			}
			break;
		default:
			Console.WriteLine ("commands: click NAME, escape, wait SECONDS, show");
			break;
		}
		Engine.Frame ();
	}

	static string Path (Transform t) {
		// Joins names from the root down, e.g. Image/welldone for the label welldone under Image.
		return (t.parent == null ? "" : Path (t.parent) + "/") + t.gameObject.name;
	}

	static T Add<T> (string name, GameObject parent) where T : Component, new () {
		GameObject g = new GameObject (name);
		if (parent != null)
			g.transform.parent = parent.transform;
		return g.AddComponent<T> ();
	}

	static UILabel Label (string name, GameObject parent, string text = "") {
		UILabel label = Add<UILabel> (name, parent);
		label.text = text;
		return label;
	}

	static GameObject Button (string name, GameObject parent, Action onClick) {
		UIButton button = Add<UIButton> (name, parent);
		button.onClick = onClick;
		return button.gameObject;
	}

	// A panel that a SpringPosition slides, standing at (x, y) until then.
	static SpringPosition Panel (string name, float x, float y) {
		SpringPosition spring = Add<SpringPosition> (name, null);
		spring.transform.localPosition = new Vector3 (x, y, 0);
		// Disabled so that SpringPosition's first Update does not jump the panel to target;
		// enabling it later moves it to target in one frame.
		spring.enabled = false;
		return spring;
	}

	static void Menu () {
		ButtonMenu menu = Add<ButtonMenu> ("ButtonMenu", null);
		Quit quit = Add<Quit> ("Quit", null);
		quit.start = Button ("Start", null, menu.OnclickStart).AddComponent<StartButton> ();
		Button ("Rating", null, menu.OnclickRating);
		Button ("Rate", null, menu.OnclickRate);
		Button ("Exit", null, quit.Load);
		quit.popup = Panel ("QuitPopup", 0, -150);
		Button ("No", quit.popup.gameObject, quit.Unload);
		Button ("Yes", quit.popup.gameObject, quit.popup.gameObject.AddComponent<MenuButton> ().OnclickQuit);
	}

	static void GamePlay () {
		Image image = Add<Image> ("Image", null);
		image.backGround = Add<SpriteRenderer> ("Picture", image.gameObject);
		image.anwer = Panel ("Answer", 6.47f, -200);
		foreach (char c in "ABCD") {
			// Sets Image's fields lA to lD and bA to bD by reflection, one label and one button
			// per letter, all under the Answer panel.
			typeof (Image).GetField ("l" + c).SetValue (image, Label ("l" + c, image.anwer.gameObject));
			typeof (Image).GetField ("b" + c).SetValue (image, Add<UIButton> ("b" + c, image.anwer.gameObject));
		}
		image.welldone = Label ("welldone", image.gameObject);
		image.levelButton = Add<LevelBT> ("LevelBT", null);
		image.levelButton.label = image.levelButton.gameObject.AddComponent<UILabel> ();
		image.clock = Add<Clock> ("Clock", null);
		image.clock.label = image.clock.gameObject.AddComponent<UILabel> ();
		image.clock.image = image;
		image.score = Add<Score> ("Score", null);
		image.score.label = image.score.gameObject.AddComponent<UILabel> ();
		image.results = Add<Results> ("Results", null);
		image.results.label = image.results.gameObject.AddComponent<UILabel> ();
		image.results.image = image;
		image.words = Add<Words> ("Words", null);
		// Fourteen tiles, t1 to t14: Words.GenWords takes one distinct tile per answer letter, so
		// an answer longer than 14 letters cannot be dealt.
		image.words.letters = new Letter[14];
		for (int i = 0; i < image.words.letters.Length; i++) {
			Letter tile = image.words.letters[i] = Add<Letter> ("t" + (i + 1), image.words.gameObject);
			tile.label = tile.gameObject.AddComponent<UILabel> ();
			tile.words = image.words;
			tile.results = image.results;
			tile.gameObject.AddComponent<UIButton> ().onClick = tile.OnClickButton;
		}
		GameObject panel = Panel ("Popup", 0, -150).gameObject;
		image.popup = panel.AddComponent<Popup> ();
		image.popup.spring = panel.GetComponent<SpringPosition> ();
		image.popup.answer = Label ("text", panel);
		image.popup.score = image.score;
		// Popup, its SpringPosition and ButtonAnswer share one object, which also holds the Yes
		// and No buttons and the text label.
		ButtonAnswer answer = panel.AddComponent<ButtonAnswer> ();
		answer.image = image;
		image.popup.yes = Button ("Yes", panel, answer.OnClickYes);
		Button ("No", panel, answer.OnClickNo);
		Help help = Add<Help> ("Help", null);
		help.popup = image.popup;
		help.words = image.words.gameObject;
		help.gameObject.AddComponent<UIButton> ().onClick = help.OnClick;
		// This scene gets its own ButtonMenu because loading a scene destroys every unkept root
		// object of the menu.
		Button ("Menu", null, Add<ButtonMenu> ("ButtonMenu", null).OnclickMenu);
	}

	static void Rating () {
		Login login = Add<Login> ("Login", null);
		login.spring = Panel ("LoginPanel", -400, 72.2f);
		login.board = Panel ("Keyboard", 1, 0);
		login.menu = Panel ("MenuPanel", 70, -2);
		login.rating = Add<Rating> ("Rating", null);
		login.rating.root = new GameObject ("root");
		login.rating.load = Label ("load", null);
		login.rating.you = Label ("you", null);
		GameObject panel = login.spring.gameObject;
		LoginButton ok = panel.AddComponent<LoginButton> ();
		ok.login = login;
		ok.name = Label ("name", panel, "_");
		ok.warning = Label ("warning", panel);
		Button ("OK", panel, ok.OnclickOk);
		// Keys A to Z, then back and enter, are each named by their key so that "click back"
		// presses it; all of them share ok.name as their label.
		foreach (string k in "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Select (c => c.ToString ()).Append ("back").Append ("enter")) {
			KeyChar key = Add<KeyChar> (k, login.board.gameObject);
			key.key = k;
			key.label = ok.name;
			key.gameObject.AddComponent<UIButton> ().onClick = key.Onclick;
		}
		ButtonMenu menu = Add<ButtonMenu> ("ButtonMenu", login.menu.gameObject);
		Button ("Menu", login.menu.gameObject, menu.OnclickMenu);
		Button ("Start", login.menu.gameObject, menu.OnclickStart);
	}
}
