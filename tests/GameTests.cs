/*
 * Plays the game through the example's commands and checks what they print; the Scenes constructor
 * gives each test cleared prefs and a freshly loaded menu.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Scenes {
	static string[] Tiles (params Letter[] tiles) {
		return Click (tiles.Select (t => t.gameObject.name).ToArray ());
	}

	[Fact]
	public void MenuOpensTheScreensAndQuits () {
		Assert.Contains ("rate prompt would open", Run ("click Rate"));
		Assert.Contains ("QuitPopup: at (0, 80, 0)", Run ("click Exit", "show"));
		Assert.Contains ("QuitPopup: at (0, -150, 0)", Run ("click No", "show"));
		Run ("click Yes");
		Assert.True (Engine.quit);
		Assert.Contains ("LoginPanel", Run ("click Rating", "show"));
		Run ("click Start");
		Assert.NotNull (Find<Image> ());
	}

	[Fact]
	public void ARoundJudgesTheSpelledName () {
		Run ("click Start");
		Letter[] right = Find<Words> ().arrRight;
		// Clicks the answer's tiles with the first one moved to the end, so a full but wrong row
		// is judged: EEVEE comes out as EVEEE.
		string shown = Run (Tiles (right.Skip (1).Append (right[0]).ToArray ()).Append ("show").ToArray ());
		Assert.Contains ("Results: EVEEE", shown);
		Assert.Contains ("Image/welldone: Incorect", shown);
		Assert.Contains ("sound plays fail", shown);
		Assert.Contains ("LScore:  (red)", shown);
		Assert.Equal (0, PlayerPrefs.GetInt ("KEY_LEVEL"));

		// right[0] sits in the last slot, so clicking it frees that slot and puts the tile back
		// under Words.
		shown = Run (Tiles (right[0]).Append ("show").ToArray ());
		Assert.Contains ("Results: EVEE_", shown);
		Assert.Contains ("Words/" + right[0].gameObject.name + ": E", shown);

		Run ("wait 3");
		// Clicking right[1] to right[4] frees the first four slots, so clicking all of right then
		// spells the answer in order.
		Run (Tiles (right.Skip (1).ToArray ()));
		shown = Run (Tiles (right).Append ("show").ToArray ());
		Assert.Contains ("Image/welldone: Well-done", shown);
		Assert.Contains ("sound plays win", shown);
		Assert.Contains ("LScore: +3", shown);
		Assert.Contains ("Score: 3", shown);
		Assert.Equal (1, PlayerPrefs.GetInt ("KEY_LEVEL"));
		// The picture shows Res/qmark at 1.2 s, and by 3.2 s it shows the next level with five
		// empty slots.
		Assert.Contains ("Image/Picture: Res/qmark", Run ("wait 1.2", "show"));
		shown = Run ("wait 2", "show");
		Assert.Contains ("Image/Picture: Res/Zubat0", shown);
		Assert.Contains ("LevelBT: Level 2", shown);
		Assert.Contains ("Results: _____", shown);
	}

	[Fact]
	public void ClockRunsOutAndEscapeGoesToTheMenu () {
		Run ("click Start");
		// The clock label is still white at 11, turns red by 10 and stops at 0, leaving status 2.
		Assert.Contains ("Clock: 11 '\n", Run ("wait 19", "show"));
		Assert.Contains ("Clock: 10 ' (red)", Run ("wait 1", "show"));
		Assert.Contains ("Clock: 0 ' (red)", Run ("wait 11", "show"));
		Assert.Equal (2, Find<Image> ().status);
		Assert.Contains ("QuitPopup", Run ("escape", "show"));
	}

	[Fact]
	public void BuyingALetter () {
		Run ("click Start");
		// With no score, Help refuses and hides Words, and Find misses the inactive Yes button.
		string shown = Run ("click Help", "show");
		Assert.Contains ("Popup: at (0, 20, 0)", shown);
		Assert.Contains ("Popup/text: Not enough ruby!", shown);
		Assert.DoesNotContain ("Words/", shown);
		Assert.Contains ("no button Yes", Run ("click Yes"));
		Assert.Contains ("Words/", Run ("click No", "show"));

		PlayerPrefs.SetInt ("KEY_SCORE", 9);
		Words words = Find<Words> ();
		// A wrong tile in the first slot is swapped for the right E by a bought letter, which
		// costs 1.
		Letter wrong = words.letters.First (l => !words.arrRight.Contains (l));
		Run (Tiles (wrong));
		Assert.Contains ("Popup/text: 1 ruby to get 1 letter!", Run ("click Help", "show"));
		shown = Run ("click Yes", "show");
		Assert.Contains ("Results: E____", shown);
		Assert.Contains ("Words/" + wrong.gameObject.name + ":", shown);
		Assert.Contains ("Score: 8", shown);

		// Four more letters finish the word: 8 minus 4 plus 3 for the win is 7, and a purchase
		// after the win leaves the score at 7.
		for (int i = 0; i < 4; i++)
			Run ("click Help", "click Yes");
		Assert.Contains ("Well-done", Run ("show"));
		Assert.Equal (8 - 4 + 3, PlayerPrefs.GetInt ("KEY_SCORE"));
		Run ("click Help", "click Yes");
		Assert.Equal (7, PlayerPrefs.GetInt ("KEY_SCORE"));
	}

	[Fact]
	public void MenuInTheGameShowsAnAd () {
		Run ("click Start");
		string shown = Run ("click Menu", "show");
		Assert.Contains ("interstitial ad would show", shown);
		Assert.Contains ("QuitPopup", shown);
	}

	[Fact]
	public void SoundPlaysThroughThePrefabAndMutes () {
		SoundManager sound = SoundManager.Instance;
		Run ("click Start");
		Assert.Same (sound, SoundManager.Instance);
		Assert.Contains ("music plays introSound", Output (SoundManager.playIntro));
		SoundManager.mutedMusic = true;
		SoundManager.mutedSound = true;
		Assert.True (sound.sourceMusic.mute && sound.sourceSound.mute);
		Assert.Equal (string.Empty, Output (SoundManager.playOneShotClick) + Output (SoundManager.playIntro));
		SoundManager.mutedMusic = false;
		SoundManager.mutedSound = false;
		Assert.Contains ("sound plays clickBtnSound", Output (SoundManager.playOneShotClick));
		// A second call right away prints nothing; after 20 s it stops the music and plays one of
		// bg1 to bg3.
		Output (SoundManager.RandomSound);
		Assert.Equal (string.Empty, Output (SoundManager.RandomSound));
		Run ("wait 20");
		Assert.Matches ("music stops\nmusic plays bg[123]", Output (SoundManager.RandomSound));
	}
}
