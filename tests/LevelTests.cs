/*
 * Runs the same checks through scenes 1 to 3, each with its own scripts. It covers movement by
 * keys and by on-screen buttons, firing and its 25-frame wait, the HUD texts, enemy spawning, the
 * end of the timer and the end of the lives. Results are read from the engine's objects, the
 * scripts' statics, PlayerPrefs and Application.loadedLevel.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Levels one to three: each through its own game and player scripts.
public class LevelTests {
	static Transform Player() {
		return Play.Find("Player").transform;
	}

	[Theory]
	[InlineData(1, "Bullet", "59")]
	[InlineData(2, "Bullet2", "89")]
	[InlineData(3, "Bullet3", "179")]
	public void ALevelShowsScoreAndTimeSendsEnemiesAndMovesAndFiresThePlayer(int level, string bulletMaterial, string timeLeft) {
		Play.Start(level);
		// Ten frames held right move the player 6 units, 0.6 a frame. Five frames on the button at
		// (790, 650) move it back 3, the same 0.6 a frame the other way.
		Engine.Hold("right");
		Engine.Run(10);
		Engine.Release("right");
		Assert.Equal(6, Player().position.x, 3);
		Engine.MouseDown(790, 650);
		Engine.Run(5);
		Engine.MouseUp();
		Assert.Equal(3, Player().position.x, 3);

		Play.Press("space");
		Engine.Run(30);
		// The key press fires one bullet and the click at (450, 650) another; the 30 frames
		// between them are past the 25-frame wait.
		Play.Click(450, 650);

		Rigidbody[] bullets = Engine.objects.Where(o => o.name == "Bullet").Select(o => o.rigidbody).ToArray();
		Assert.Equal(2, bullets.Length);
		Assert.All(bullets, b => Assert.True(b.velocity.y > 0));
		Assert.All(bullets, b => Assert.Equal(bulletMaterial, b.renderer.material.name));
		// Less than a second of frames has run, so the time shows one below the level's limit (60,
		// 90 or 180, as in the timer test).
		Assert.Equal(new[] { "Score", "0", "Time Left", timeLeft }, Play.Texts());
		Engine.Run(150);
		Assert.Equal(1, Play.Count("Enemy"));
	}

	[Fact]
	public void EnemiesComeFromTheRightAsDirectionOneAndFromTheLeftAsDirectionTwoInTheOtherMaterial() {
		Play.Start(1);
		Engine.Run(1);
		// Six spawns, one every 150 frames. With the fixed seed both directions occur, which the
		// two Contains checks after the loop require.
		for (int i = 0; i < 6; i++) {
			Engine.Run(150);
			GameObject enemy = Engine.objects.Last(o => o.name == "Enemy");
			EnemyBehaviour behaviour = (EnemyBehaviour)enemy.GetComponent(typeof(EnemyBehaviour));
			bool right = behaviour.direction == 1;
			// Checked to 0 decimal places: x about ±71.1, the edge value used in the next test,
			// and y 65 for the right lane, 31 for the left.
			Assert.Equal(right ? 71.1f : -71.1f, enemy.transform.position.x, 0);
			Assert.Equal(right ? 65f : 31f, enemy.transform.position.y, 0);
			Assert.Equal(right ? "EnemyRight" : "EnemyLeft", enemy.renderer.material.name);
		}
		Assert.Contains(Engine.objects, o => o.name == "Enemy" && o.renderer.material.name == "EnemyLeft");
		Assert.Contains(Engine.objects, o => o.name == "Enemy" && o.renderer.material.name == "EnemyRight");
	}

	// By the keys to the right edge, by the buttons to the left and back, by the keys to the left.
	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	public void ThePlayerStopsSevenUnitsInsideEachEdge(int level) {
		Play.Start(level);
		Engine.Run(1);
		// Lives are raised so enemy shots cannot end the level during the long run below.
		Play.KeepAlive();
		// 1280/720 × 40 ≈ 71.11, the x where enemies appear; the player must stop between 6.4 and
		// 7.001 inside it.
		float edge = 1280f / 720 * 40;
		Engine.Hold("right");
		Engine.Run(200);
		Engine.Release("right");
		Assert.InRange(Player().position.x, edge - 7.001f, edge - 6.4f);
		Engine.MouseDown(790, 650);
		Engine.Run(400);
		Assert.InRange(Player().position.x, -edge + 6.4f, -edge + 7.001f);
		// MouseDown moves the press from the left button at x 790 to the right one at x 890, with
		// no MouseUp between.
		Engine.MouseDown(890, 650);
		Engine.Run(400);
		Engine.MouseUp();
		Assert.InRange(Player().position.x, edge - 7.001f, edge - 6.4f);
		Engine.Hold("left");
		Engine.Run(400);
		Engine.Release("left");
		Assert.InRange(Player().position.x, -edge + 6.4f, -edge + 7.001f);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	public void AfterAShotThePlayerWaitsTwentyFiveFrames(int level) {
		Play.Start(level);
		// The press fires in the next physics step.
		Play.Press("space");
		Engine.Run(24);
		Play.Click(450, 650);
		Assert.Equal(1, Play.Count("Bullet"));
		Play.Click(450, 650);
		Assert.Equal(2, Play.Count("Bullet"));
		Engine.Run(24);
		Play.Click(450, 650);
		Assert.Equal(2, Play.Count("Bullet"));
		Play.Click(450, 650);
		Assert.Equal(3, Play.Count("Bullet"));
	}

	[Theory]
	[InlineData(1, 60, "currentScore", 2)]
	[InlineData(2, 90, "Current Score", 3)]
	[InlineData(3, 180, "Current Score", 4)]
	public void WhenTimeRunsOutTheScoreIsKeptAndTheNextSceneOpens(int level, int seconds, string key, int next) {
		Play.Start(level);
		Engine.Run(1);
		Play.KeepAlive();
		Play.SetScores(35);
		// For level 1: 1 + 2940 frames keep scene 1 open, and scene 2 must be open by frame 2961,
		// so the switch has to fall in that 20-frame window.
		Engine.Run((seconds - 1) * 50 - 10);
		Assert.Equal(level, Application.loadedLevel);
		Engine.Run(20);
		Assert.Equal(next, Application.loadedLevel);
		// Level 1 keeps the score under "currentScore"; levels 2 and 3 keep it under "Current
		// Score".
		Assert.Equal(35, PlayerPrefs.GetInt(key));
	}

	// Shots dropped on the player one by one.
	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	public void TheLivesShowTheirMaterialAndAtNoneTheNameAndScoreGoToTheTable(int level) {
		Play.Start(level);
		PlayerPrefs.SetString("currentUsername", "EVE");
		// Left by an earlier run, whose table this run has not yet read.
		PlayerPrefs.SetString("username0", "ZED");
		PlayerPrefs.SetInt("score0", 20);
		Engine.Run(1);
		Play.SetScores(30);
		Rigidbody shot = Play.EnemyPrefab().bullet;
		// Before each shot the lives object must show Lives3, then Lives2, then Lives1. Each shot
		// at (0, 13) takes a life within 2 frames, and the third opens scene 4, where EVE 30 ranks
		// above ZED 20 and pushes it to slot 1.
		foreach (string material in new[] { "Lives3", "Lives2", "Lives1" }) {
			Assert.Equal(material, Play.Find("Lives").renderer.material.name);
			Play.Spawn(shot, 0, 13, 4);
			Engine.Run(2);
		}
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal("EVE", PlayerPrefs.GetString("username0"));
		Assert.Equal(30, PlayerPrefs.GetInt("score0"));
		Assert.Equal("ZED", PlayerPrefs.GetString("username1"));
		Assert.Equal(20, PlayerPrefs.GetInt("score1"));
	}
}
