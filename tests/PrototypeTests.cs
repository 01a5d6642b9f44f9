/*
 * Covers scenes 6 and 7. In scene 6 the tests check where the ground, wall, cannon and base are
 * placed relative to the view's right x, and that enemies spawn at that x on the ground or in the
 * air. They also check that keys turn the wheels and tilt the cannon within limits, and that a
 * fired shell bounces once and removes an enemy. In scene 7 they check the falling objects, the
 * basket, the keys that make projectiles, the floor's printed hit position and the countdown
 * label.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The cannon (scene 6) and falling-objects (scene 7) prototypes.
public class PrototypeTests {
	/// <summary>
	/// 1280/720 × 40 ≈ 71.11, the x where scene-6 enemies start. The layout is expected at
	/// fractions of it, such as the wall at −right/1.5 ≈ −47.41.
	/// </summary>
	const float right = 1280f / 720 * 40;

	static Transform Thing(string name) {
		return Play.Find(name).transform;
	}

	[Fact]
	public void TheCannonSceneFitsItsObjectsToTheViewSendsEnemiesFromTheRightAndTurnsTheWheels() {
		Play.Start(6);
		Engine.Run(1);
		Assert.Equal(new Vector3(2 * right, 20, 10), Thing("Ground").localScale);
		Assert.Equal(new Vector3(0, -30, 8.712966f), Thing("Ground").position);
		Assert.Equal(new Vector3(-right / 1.5f, 0, 8.712966f), Thing("Wall").position);
		Assert.Equal(new Vector3(-right / 1.46f, 20 + 3 / 1.3f, 8.712966f), Thing("Cannon").position);
		Assert.Equal(new Vector3(-right / 1.5f, 21.5f, 8.712966f), Thing("CannonBase").position);

		HashSet<string> kinds = new HashSet<string>();
		for (int i = 0; i < 6; i++) {
			Engine.Run(150);
			// Found by tag, since ground and air enemies carry different names. A ground enemy's
			// centre must sit half its height above y −20; an air enemy sits at y 15.
			GameObject enemy = Engine.objects.Last(o => o.tag == "Enemy");
			bool ground = enemy.name.StartsWith("Ground");
			kinds.Add(ground ? "ground" : "air");
			Assert.Equal(right, enemy.transform.position.x, 3);
			Assert.Equal(ground ? -20 + enemy.transform.localScale.y / 2 : 15, enemy.transform.position.y, 3);
		}
		// Six spawns under seed 7 must include both kinds, and the newest one must have moved left
		// of its start one frame later.
		Assert.Equal(2, kinds.Count);
		Transform walker = Engine.objects.Last(o => o.tag == "Enemy").transform;
		Engine.Run(1);
		Assert.True(walker.position.x < right);

		Engine.Hold("right");
		Engine.Run(10);
		Engine.Release("right");
		// Ten frames held right leave Wheel1 at 342 degrees about y.
		Assert.Equal(342, Thing("Wheel1").eulerAngles.y, 3);
	}

	[Fact]
	public void UpAndDownTiltTheCannonOnlyWithinItsLimits() {
		Play.Start(6);
		Engine.Run(1);
		Engine.Hold("up");
		Engine.Run(100);
		Engine.Release("up");
		// After 100 frames up, the tilt stops between 34 and 34.6 degrees. 200 frames down take it
		// past 0 to about 330, which is −30 in the 0 to 360 range that eulerAngles reports.
		Assert.InRange(Thing("Cannon").eulerAngles.z, 34, 34.6f);
		Engine.Hold("down");
		Engine.Run(200);
		Engine.Release("down");
		Assert.InRange(Thing("Cannon").eulerAngles.z, 329.39f, 330.01f);
	}

	// Fired at the top tilt, the shell comes down on the ground and bounces back up, and falls
	// through once its bounces have run out.
	[Fact]
	public void AShellBouncesOffTheGroundUntilItsBouncesRunOut() {
		Play.Start(6);
		Engine.Run(1);
		Engine.Hold("up");
		Engine.Run(100);
		Engine.Release("up");
		Play.Output(() => {
			Play.Press("space");
			Engine.Run(1);
		});
		BulletController shell = Play.Script<BulletController>();
		// The shell leaves along the barrel, at the cannon's tilt.
		Assert.Equal(10 * System.Math.Cos(Thing("Cannon").eulerAngles.z * System.Math.PI / 180), shell.rigidbody.velocity.x, 3);
		int bounces = 0;
		float lastSpeed = 0;
		Play.Output(() => {
			// Stops when no Shell remains or after 1000 frames. A bounce is counted when the y
			// velocity turns from negative to positive; exactly one is expected, after which
			// bounce reads 0 and the shell has fallen below −40.
			for (int i = 0; i < 1000 && Play.Count("Shell") > 0; i++) {
				Engine.Run(1);
				float speed = shell.rigidbody.velocity.y;
				if (lastSpeed < 0 && speed > 0)
					bounces++;
				lastSpeed = speed;
			}
		});
		Assert.Equal(1, bounces);
		Assert.Equal(0, shell.bounce);
		Assert.True(shell.transform.position.y < -40);
	}

	[Fact]
	public void AShellRemovesAnEnemyItMeets() {
		Play.Start(6);
		Engine.Run(1);
		Transform cannon = Thing("Cannon");
		// An air enemy 6 units ahead at the untilted cannon's height; within the 21 frames after
		// the press, both it and the shell must be gone.
		Play.Spawn(Play.Script<EnemyGenerator>().air1, cannon.position.x + 6, cannon.position.y, 8.712966f);
		Play.Output(() => {
			Play.Press("space");
			Engine.Run(20);
		});
		Assert.Equal(0, Play.Count("AirEnemy1"));
		Assert.Equal(0, Play.Count("Shell"));
	}

	[Fact]
	public void ObjectsFallFromTheTopTheBasketSlidesTheCubeMakesProjectilesAndTheFloorPrintsWhereItIsHit() {
		Play.Start(7);
		// After 51 frames exactly one falling object exists. Within 250 more it reaches the floor,
		// which prints "X pos:" with its x, and it is removed.
		Engine.Run(51);
		GameObject first = Engine.objects.Single(o => o.name.StartsWith("FallingObject"));
		string output = Play.Output(() => Engine.Run(250));
		Assert.Contains("X pos:" + first.transform.position.x, output);
		Assert.DoesNotContain(first, Engine.objects);

		Engine.Hold("left");
		Engine.Run(10);
		Engine.Release("left");
		Assert.Equal(-6, Thing("Basket").position.x, 3);

		Engine.Hold("3");
		Engine.Run(4);
		Engine.Release("3");
		// Holding key 3 for 4 frames makes four FallingObject3 at x 20, one a frame; a space press
		// makes a FallingObject2 at (0, 0, 5).
		Assert.Equal(4, Engine.objects.Count(o => o.name == "FallingObject3" && o.transform.position.x == 20));
		Play.Press("space");
		Assert.Contains(Engine.objects, o => o.name == "FallingObject2" && o.transform.position.Equals(new Vector3(0, 0, 5)));
	}

	[Fact]
	public void FallingObjectsStartAlongTheTopInsideTheView() {
		Play.Start(7);
		HashSet<GameObject> seen = new HashSet<GameObject>();
		HashSet<string> kinds = new HashSet<string>();
		for (int i = 0; i < 1000; i++) {
			Engine.Run(1);
			// seen.Add in the filter means each object is checked only on the first frame it
			// appears. There it must sit at y 40 − 80/72 ≈ 38.89 and at least right/64 + 15 ≈
			// 16.11 inside each side. The seeded 1000 frames yield 19 objects of 4 kinds.
			foreach (GameObject falling in Engine.objects.Where(o => o.name.StartsWith("FallingObject") && seen.Add(o))) {
				kinds.Add(falling.name);
				Assert.InRange(falling.transform.position.x, -right + 10 * right / 640 + 15, right - 10 * right / 640 - 15);
				Assert.Equal(40 - 10 * 80f / 720, falling.transform.position.y, 3);
			}
		}
		Assert.Equal(19, seen.Count);
		Assert.Equal(4, kinds.Count);
	}

	[Fact]
	public void TheTimingLabelCountsDownFromThirtyInRed() {
		Play.Start(7);
		Engine.Run(1);
		// GUI.drawn holds only this one label; after 75 more frames it must read two seconds
		// lower.
		Assert.Equal(new[] { "Time in Seconds: 30" }, Play.Texts());
		Assert.Equal(Color.red, GUI.drawn[0].color);
		Engine.Run(75);
		Assert.Equal(new[] { "Time in Seconds: 28" }, Play.Texts());
	}
}
