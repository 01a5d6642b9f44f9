/*
 * Drives level one's combat through Play and Engine. Enemies come from the level's own enemy
 * prefab through Enemy, and bullets come from the player script's prefab. Each case starts with
 * Play.Start(1), which resets preferences, static scores and the random seed, and runs one frame
 * before anything is spawned. Engine.Run then advances frames, and the case checks object counts
 * by name, velocities and the three score or life counters.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Combat in level one, with the level's own prefabs put where each case needs them.
public class CombatTests {
	/// <summary>
	/// Spawns at z 8 from the enemy rigidbody the level's game script holds. Direction is set after
	/// the spawn, so the given value replaces the prefab's; LevelTests expects 1 for an enemy from
	/// the right and 2 for one from the left.
	/// </summary>
	static EnemyBehaviour Enemy(float x, float y, int direction) {
		EnemyBehaviour enemy = (EnemyBehaviour)Play.Spawn(Play.EnemyPrefab().rigidbody, x, y, 8).GetComponent(typeof(EnemyBehaviour));
		enemy.direction = direction;
		return enemy;
	}

	static Rigidbody Bullet() {
		return Play.Script<PlayerScript>().bullet;
	}

	/// <summary>
	/// The three player scripts' static scores, in the fixed order every score assertion here
	/// compares against.
	/// </summary>
	static int[] Scores() {
		return new[] { PlayerScript.score, PlayerScript2.score, PlayerScript3.score };
	}

	[Fact]
	public void TwoShotsFromThePlayerKillAnEnemyThatExplodesWithItsSound() {
		Play.Start(1);
		Engine.Run(1);
		Enemy(-2, 20, 2);
		// Output captures console text, so the explosion sound is checked as a printed line. The
		// two presses are 30 frames apart, past the 25-frame wait LevelTests asserts between
		// shots.
		string output = Play.Output(() => {
			Play.Press("space");
			Engine.Run(30);
			Play.Press("space");
			Engine.Run(30);
		});
		Assert.Equal(0, Play.Count("Enemy"));
		Assert.Equal(1, Play.Count("Explosion"));
		Assert.Contains("sound: explosion", output);
		// From 0, 20 on each counter: if each hit scores five, as the next case asserts, the kill
		// adds the other ten.
		Assert.Equal(new[] { 20, 20, 20 }, Scores());
	}

	[Fact]
	public void ABulletTakesOneHealthKnocksTheEnemyBackAndScoresFiveOnEachCounter() {
		Play.Start(1);
		Engine.Run(1);
		// Each in its own lane, hit soon after it comes into view.
		EnemyBehaviour fromTheRight = Enemy(60, 65, 1), fromTheLeft = Enemy(-60, 31, 2);
		// Each bullet is placed right on its enemy, so the hits land in the next frame; two hits
		// at five each give the 10 checked below.
		Play.Spawn(Bullet(), 60, 65, 8);
		Play.Spawn(Bullet(), -60, 31, 8);
		Engine.Run(1);
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { fromTheRight.health, fromTheRight.hit, fromTheLeft.health, fromTheLeft.hit });
		Assert.Equal(new[] { 10, 10, 10 }, Scores());
		Assert.Equal(0, Play.Count("Bullet"));
		Engine.Run(10);
		// The knock sends the right-hand enemy down and the left-hand one up, each toward the
		// other lane (y 65 and y 31).
		Assert.True(fromTheRight.rigidbody.velocity.y < 0);
		Assert.True(fromTheLeft.rigidbody.velocity.y > 0);
		// One hit, one knock: the enemy does not speed up afterwards.
		Vector3 knocked = fromTheRight.rigidbody.velocity;
		Engine.Run(10);
		Assert.Equal(knocked, fromTheRight.rigidbody.velocity);
		// The knock carries each enemy to the other lane while it is still in view.
		while (fromTheRight.transform.position.y > 31 || fromTheLeft.transform.position.y < 65) {
			Assert.True(Engine.objects.Contains(fromTheRight.gameObject) && Engine.objects.Contains(fromTheLeft.gameObject));
			Engine.Run(1);
		}
	}

	[Fact]
	public void TwoEnemiesThatMeetBothExplodeAndEachScoresFifty() {
		Play.Start(1);
		Engine.Run(1);
		// Ten units apart in one lane and facing each other (2 moves right, 1 moves left), they
		// meet within 15 frames. 100 on each counter from 0 is fifty for each of the two enemies.
		Enemy(-5, 40, 2);
		Enemy(5, 40, 1);
		Engine.Run(15);
		Assert.Equal(0, Play.Count("Enemy"));
		Assert.Equal(2, Play.Count("Explosion"));
		Assert.Equal(new[] { 100, 100, 100 }, Scores());
	}

	[Fact]
	public void EnemiesFireShotsAtRandomThatFall() {
		Play.Start(1);
		Engine.Run(1);
		Enemy(-60, 65, 2);
		// A set, so a shot seen over many frames counts once. The seed fixed by Play.Start makes
		// the 300-frame run repeat, and the range 1 to 10 only bounds it.
		HashSet<GameObject> shots = new HashSet<GameObject>();
		for (int i = 0; i < 300; i++) {
			Engine.Run(1);
			shots.UnionWith(Engine.objects.Where(o => o.name == "EnemyShot"));
		}
		Assert.InRange(shots.Count, 1, 10);
		Assert.All(shots, s => Assert.True(s.rigidbody.velocity.y < 0));
	}

	[Fact]
	public void AShotOnThePlayerTakesALifeFromEachCounterAndOneOnTheSliderNone() {
		Play.Start(1);
		Engine.Run(1);
		PlayerScript2.lives = PlayerScript3.lives = 3;
		Rigidbody shot = Play.EnemyPrefab().bullet;
		// The shot at x 30, y 6.9 is the one the test name puts on the slider: it is removed
		// within a frame and no counter changes. The one at x 0, y 13 hits the player and takes
		// one from each counter.
		Play.Spawn(shot, 30, 6.9f, 4);
		Engine.Run(1);
		Assert.Equal(0, Play.Count("EnemyShot"));
		Assert.Equal(new[] { 3, 3, 3 }, new[] { PlayerScript.lives, PlayerScript2.lives, PlayerScript3.lives });
		Play.Spawn(shot, 0, 13, 4);
		Engine.Run(2);
		Assert.Equal(0, Play.Count("EnemyShot"));
		Assert.Equal(new[] { 2, 2, 2 }, new[] { PlayerScript.lives, PlayerScript2.lives, PlayerScript3.lives });
	}

	[Fact]
	public void BulletsShotsAndEnemiesThatLeaveTheViewAreRemoved() {
		Play.Start(1);
		Engine.Run(1);
		// The press fires one bullet upward. The enemy at x 68 moves right toward the edge near
		// 71.1, and the shot falls from y 2. After 5 frames all three still exist, and within 80
		// more each has gone.
		Play.Press("space");
		Enemy(68, 50, 2);
		Play.Spawn(Play.EnemyPrefab().bullet, -30, 2, 4);
		Engine.Run(5);
		Assert.Equal(new[] { 1, 1, 1 }, new[] { Play.Count("Bullet"), Play.Count("Enemy"), Play.Count("EnemyShot") });
		Engine.Run(80);
		Assert.Equal(new[] { 0, 0, 0 }, new[] { Play.Count("Bullet"), Play.Count("Enemy"), Play.Count("EnemyShot") });
	}
}
