// Stand-in for the game's score server, which can't be had here: in memory, on loopback,
// it answers the name check and the leaderboard that LoginButton and Rating ask for.
// The game reaches it as its HTTP proxy, so the requests come in absolute form.
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;

public class ScoreServer {
	public static void Main (string[] args) {
		Start (args).WaitForShutdown ();
	}

	public static WebApplication Start (string[] args) {
		WebApplication app = WebApplication.Create (args);
		HashSet<string> names = new HashSet<string> ();
		Dictionary<string, int> scores = new Dictionary<string, int> ();
		// "yes" when the name is free, and it is then taken.
		app.MapGet ("/whothat2/query.php", (string U) => {
			lock (names)
				return names.Add (U) ? "yes" : "no";
		});
		// The player's place, then the top five as "name score", best first.
		app.MapGet ("/whothat2/", (string U, int S) => {
			lock (scores) {
				scores[U] = S;
				List<string> order = scores.Keys.OrderByDescending (n => scores[n]).ToList ();
				return order.IndexOf (U) + 1 + string.Concat (order.Take (5).Select (n => " " + n + " " + scores[n]));
			}
		});
		app.Start ();
		return app;
	}
}
