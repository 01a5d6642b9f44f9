/*
 * Checks the high-score scene 4 and the credits scene 5. Table reads the five PlayerPrefs slots
 * username0 to username4 and score0 to score4 as "name score". A slot never written reads as an
 * empty name and 0, giving " 0".
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The high-score table (scene 4) and the credits (scene 5).
public class ScoreTableTests {
	static string[] Table() {
		return Enumerable.Range(0, 5).Select(i => PlayerPrefs.GetString("username" + i) + " " + PlayerPrefs.GetInt("score" + i)).ToArray();
	}

	// Each call as the levels make it, with the table read back by the scene between calls.
	static void Save(string name, int score) {
		HighScoreScript.SaveHighScore(name, score);
		Engine.Run(1);
	}

	[Fact]
	public void SaveHighScorePutsANewNameInAtItsRankAndShiftsTheEntriesBelowDown() {
		Play.Start(4);
		// Each save ranks by score: BOB 70 goes above ANN 50, CAT 60 between them, and DAN 55
		// above ANN, which shifts ANN to slot 3.
		Save("ANN", 50);
		Save("BOB", 70);
		Save("CAT", 60);
		Save("DAN", 55);
		Assert.Equal(new[] { "BOB 70", "CAT 60", "DAN 55", "ANN 50", " 0" }, Table());
	}

	[Fact]
	public void SaveHighScoreRaisesAnExistingNameOnlyToAHigherScoreAndSortsAgain() {
		Play.Start(4);
		Save("ANN", 50);
		Save("BOB", 70);
		// A lower score for a name already listed changes nothing; a higher one replaces it and
		// the table is sorted again, taking ANN 90 to the top.
		Save("ANN", 40);
		Assert.Equal(new[] { "BOB 70", "ANN 50", " 0", " 0", " 0" }, Table());
		Save("ANN", 90);
		Assert.Equal(new[] { "ANN 90", "BOB 70", " 0", " 0", " 0" }, Table());
		// A name left empty takes one of the empty slots, not all of them.
		Save("", 30);
		Assert.Equal(new[] { "ANN 90", "BOB 70", " 30", " 0", " 0" }, Table());
	}

	[Fact]
	public void TheTableShowsTheEntriesSortedTheSpheresRunBetweenTheBasesAndBackOpensTheMenu() {
		Play.Start(4);
		PlayerPrefs.SetString("username0", "LOW");
		PlayerPrefs.SetInt("score0", 10);
		PlayerPrefs.SetString("username1", "TOP");
		PlayerPrefs.SetInt("score1", 99);
		Engine.Run(1);
		// A heading, then name and score per slot in descending order, so TOP 99 comes before LOW
		// 10 whatever their stored slots; empty slots show "" and "0".
		Assert.Equal(new[] { "Highscores", "TOP", "99", "LOW", "10", "", "0", "", "0", "", "0" }, Play.Texts());

		List<GameObject> spheres = Engine.objects.Where(o => o.name == "Sphere").ToList();
		Assert.Equal(5, spheres.Count);
		HashSet<string> materials = new HashSet<string>();
		// Both bounds start at 50. Over 400 frames the five spheres must reach x between 4 and 5
		// and between 95 and 96, and take on all four materials.
		float least = 50, most = 50;
		for (int i = 0; i < 400; i++) {
			Engine.Run(1);
			materials.UnionWith(spheres.Select(s => s.renderer.material.name));
			least = System.Math.Min(least, spheres.Min(s => s.transform.position.x));
			most = System.Math.Max(most, spheres.Max(s => s.transform.position.x));
		}
		Assert.Equal(new[] { "SphereLeft", "SphereMoving", "SphereRight", "SphereStart" }, materials.OrderBy(m => m));
		Assert.InRange(least, 4, 5);
		Assert.InRange(most, 95, 96);

		Play.Click(200, 600);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TheCreditsShowAndBackOpensTheMenu() {
		Play.Start(5);
		Engine.Run(1);
		Assert.Equal("Credits", Play.Texts()[0]);
		Assert.Contains("Sam Ortega", Play.Texts());
		// Back sits at (200, 650), the same spot as the menu's credits button.
		Play.Click(200, 650);
		Assert.Equal(0, Application.loadedLevel);
	}
}
