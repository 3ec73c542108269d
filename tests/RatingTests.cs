/*
 * Drives the rating scene against the in-process score server, reached as HttpClient's default
 * proxy, through the name checks, registration and the leaderboard.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using UnityEngine;
using Xunit;

public class RatingTests : Scenes {
	// The score server stand-in on a free loopback port; the game reaches it as its proxy.
	static readonly string server = ScoreServer.Start (new[] { "--urls", "http://127.0.0.1:0", "--Logging:LogLevel:Default=Warning" }).Urls.First ();

	/// <summary>
	/// Changes the proxy for every HttpClient made later, including WWW's; pointing it at loopback
	/// port 9, where the tests start nothing, makes requests fail.
	/// </summary>
	static void Proxy (string url) {
		HttpClient.DefaultProxy = new WebProxy (url);
	}

	/// <summary>
	/// Presses one key per character, then runs the given commands.
	/// </summary>
	static string Type (string name, params string[] then) {
		return Run (Click (name.Select (c => c.ToString ()).ToArray ()).Concat (then).ToArray ());
	}

	[Fact]
	public void PlayerNameIsCheckedThenRegistered () {
		Proxy (server);
		Assert.Contains ("LoginPanel: at (-12, 72.2, 0)", Run ("click Rating", "wait 1", "show"));
		// Typing accumulates: NEW is 3 letters, then NEWPLAYERXXXX is 13, both outside 4 to 12;
		// four backs leave NEWPLAYER, shown with _ after it.
		Assert.Contains ("LoginPanel/warning: *Minimum 4 character! (red)", Type ("NEW", "click OK", "show"));
		Assert.Contains ("LoginPanel/warning: *Maximum 12 character! (red)", Type ("PLAYERXXXX", "click OK", "show"));
		Assert.Contains ("LoginPanel/name: NEWPLAYER_", Run (Click ("back", "back", "back", "back").Append ("show").ToArray ()));
		string shown = Run ("click OK", "wait 1", "show");
		Assert.Equal ("NEWPLAYER", PlayerPrefs.GetString ("KEY_NAME"));
		Assert.Equal (1, PlayerPrefs.GetInt ("KEY_LOGIN"));
		Assert.Contains ("LoginPanel: at (-400, 72.2, 0)", shown);
		Assert.Contains ("you: You : ", shown);

		// Clearing prefs forgets the login while the server still holds the name, so the name is
		// refused.
		PlayerPrefs.DeleteAll ();
		Run ("click Menu", "click Rating");
		Assert.Contains ("*Name is already in use", Type ("NEWPLAYER", "click OK", "wait 1", "show"));

		Proxy ("http://127.0.0.1:9");
		Run ("click Menu", "click Rating");
		Type ("OTHER", "click OK");
		Assert.Contains ("Please check you network and reload!!!", Run ("wait 10", "show"));
	}

	[Fact]
	public void LeaderboardShowsTopFiveAndThePlayer () {
		Proxy (server);
		PlayerPrefs.SetInt ("KEY_LOGIN", 1);
		// Each player posts its score in turn, so the sixth finds itself 6th, behind the five top
		// rows.
		foreach (string player in new[] { "FIRST 60", "SECOND 50", "THIRD 40", "FOURTH 30", "FIFTH&CO 20", "SIXTH 10" }) {
			PlayerPrefs.SetString ("KEY_NAME", player.Split ()[0]);
			PlayerPrefs.SetInt ("KEY_SCORE", int.Parse (player.Split ()[1]));
			Run ("click Rating", "wait 1", "click Menu");
		}
		Assert.Contains ("you: You : 6", Run ("click Rating", "wait 1", "show"));
		GameObject rows = GameObject.Find ("root");
		// The rows are the top five, a ... filler row, then the player's own row; the first bar is
		// red and the player's bar is green.
		Assert.Equal ("1 FIRST 60 2 SECOND 50 3 THIRD 40 4 FOURTH 30 5 FIFTH&CO 20 6 ... ... 6 SIXTH 10",
			string.Join (" ", rows.GetComponentsInChildren<UILabel> ().Select (l => l.text)));
		Assert.Equal ("bar_red bar bar bar bar bar bar_green", string.Join (" ", rows.GetComponentsInChildren<UISprite> ().Select (s => s.spriteName)));

		PlayerPrefs.SetString ("KEY_NAME", "THIRD");
		PlayerPrefs.SetInt ("KEY_SCORE", 40);
		Run ("click Menu", "click Rating", "wait 1");
		// When the player is within the top five, no extra rows follow and the player's own row
		// turns green.
		Assert.Equal ("bar_red bar bar_green bar bar bar", string.Join (" ", GameObject.Find ("root").GetComponentsInChildren<UISprite> ().Select (s => s.spriteName)));

		Proxy ("http://127.0.0.1:9");
		// With no server, the load label shows the network message, and escape then leads to a
		// scene with an Image.
		Assert.Contains ("load: Please check you network and reload!!!", Run ("click Menu", "click Rating", "wait 11", "show"));
		Assert.Contains ("Image", Run ("escape", "show"));
	}
}
