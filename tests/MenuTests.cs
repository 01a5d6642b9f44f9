using UnityEngine;
using Xunit;

/// <summary>
/// Drives the menu in scene 0. A typed key prints "sound: key". Five frames of backspace clear the
/// field, and it then keeps only "sam wilson", the first ten characters. The click at (1000, 650)
/// stores the name upper-cased, zeroes all three scores and opens scene 1; the click at (200, 650)
/// opens scene 5.
/// </summary>
public class MenuTests {
	[Fact]
	public void PlayStoresTheNameUpperCasedAndCutAtTenZeroesTheScoresAndOpensLevelOne() {
		Play.Start(0);
		Play.SetScores(40);
		string sound = Play.Output(() => {
			Engine.Type("x");
			Engine.Run(1);
		});
		Assert.Equal("sound: key\n", sound);
		Engine.Hold("backspace");
		Engine.Run(5);
		Engine.Release("backspace");
		Engine.Type("sam wilson jr");
		Engine.Run(1);
		Assert.Contains("sam wilson", Play.Texts());

		Play.Click(1000, 650);

		Assert.Equal("SAM WILSON", PlayerPrefs.GetString("currentUsername"));
		Assert.Equal(new[] { 0, 0, 0 }, new[] { PlayerScript.score, PlayerScript2.score, PlayerScript3.score });
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void CreditsOpensSceneFive() {
		Play.Start(0);
		Play.Click(200, 650);
		Assert.Equal(5, Application.loadedLevel);
	}
}
