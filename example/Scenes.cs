/*
 * Builds each level in code when the engine loads it. Build picks a scene by its build-list
 * number, and each scene method makes its objects through Thing, which sets the name, tag,
 * position, scale and an optional material. Solid adds a collider box, and Prefab takes an object
 * back out of the scene and gives it a Rigidbody. Every GameObject joins the running scene as it
 * is constructed, so anything not passed through Prefab is live from the next frame. Scripts get
 * their inspector values here and hold prefabs by their Rigidbody, the handle they instantiate
 * from.
 */
using UnityEngine;

// The scenes of the build list, made in code as the engine's scene files would hold them: each object
// with its components, tag and inspector values, and the prefabs that its scripts instantiate.
public static class Scenes {
	/// <summary>
	/// A number outside 0 to 7 matches no case, so the scene that Load has just cleared stays
	/// empty, with no camera.
	/// </summary>
	public static void Build(int level) {
		switch (level) {
			case 0: Menu(); break;
			// Levels 1, 2 and 3 fall through to one builder, which uses the number to choose its
			// scripts.
			case 1:
			case 2:
			case 3: Level(level); break;
			case 4: HighScores(); break;
			case 5: Credits(); break;
			case 6: Cannon(); break;
			case 7: FallingObjects(); break;
		}
	}

	static void Menu() {
		Camera(0, 0);
		GameObject menu = Thing("Menu", "Untagged", 0, 0, 0, 1, 1, 1, null);
		// MonoBehaviour.audio looks this component up on the same object, so it must sit beside
		// the script.
		menu.AddComponent<AudioSource>();
		MainMenuScript script = menu.AddComponent<MainMenuScript>();
		script.generalSkin = new GUISkin();
		script.buttonSkin = new GUISkin();
		script.creditsSkin = new GUISkin();
		script.sound = new AudioClip("key");
	}

	// Levels 1 to 3 hold the same objects, run by that level's game and player scripts.
	static void Level(int level) {
		Camera(0, 40);
		// The prefabs are made first because the scripts below are given their Rigidbodies. Being
		// out of the scene, the prefabs themselves never run, collide or draw.
		GameObject explosionObject = Prefab(Thing("Explosion", "Untagged", 0, 0, 0, 4, 4, 1, null), false);
		explosionObject.AddComponent<AudioSource>();
		explosionObject.AddComponent<Explosion>().sound = new AudioClip("explosion");
		// The shot is a trigger, so its contacts arrive as OnTriggerEnter. It has gravity, and the
		// Bullet below has none; each instance copies the setting.
		GameObject shot = Prefab(Solid(Thing("EnemyShot", "Untagged", 0, 0, 0, 1, 2, 1, "EnemyShot"), true), true);
		shot.AddComponent<EnemyShotBehaviour>();
		GameObject enemy = Prefab(Solid(Thing("Enemy", "Enemy", 0, 0, 0, 8, 4, 2, "EnemyRight"), true), false);
		EnemyBehaviour enemyBehaviour = enemy.AddComponent<EnemyBehaviour>();
		enemyBehaviour.moveSpeed = 5;
		enemyBehaviour.health = 2;
		enemyBehaviour.force = 5;
		enemyBehaviour.bullet = shot.rigidbody;
		enemyBehaviour.explosion = explosionObject.rigidbody;
		GameObject bullet = Prefab(Solid(Thing("Bullet", "Untagged", 0, 0, 0, 1, 2, 1, "Bullet"), true), false);
		bullet.AddComponent<BulletBehaviour>().bulletSpeed = 60;

		// Lives only draws. Slider and Player are solid boxes with no Rigidbody, so they report
		// contacts only with instantiated bodies.
		Thing("Lives", "Lives", -60, 75, 0, 10, 3, 1, "Lives3");
		Solid(Thing("Slider", "Slider", 0, 5, 6, 150, 2, 6, "Slider"), false);
		GameObject player = Solid(Thing("Player", "PlayerController", 0, 10, 6, 6, 4, 6, "Player"), false);
		// With dynamic, one set of assignments fills whichever script was added. Each script must
		// have every field set below, or the assignment throws at run time; level 1 alone skips
		// bulletMaterial.
		dynamic playerScript = level == 1 ? player.AddComponent<PlayerScript>()
			: level == 2 ? player.AddComponent<PlayerScript2>() : (dynamic)player.AddComponent<PlayerScript3>();
		playerScript.leftSkin = new GUISkin();
		playerScript.rightSkin = new GUISkin();
		playerScript.shootSkin = new GUISkin();
		playerScript.moveSpeed = 30;
		playerScript.bullet = bullet.rigidbody;
		playerScript.bulletSpeed = 60;
		if (level > 1)
			playerScript.bulletMaterial = new Material("Bullet" + level);

		GameObject controller = Thing("GameController", "Untagged", 0, 0, 0, 1, 1, 1, null);
		dynamic game = level == 1 ? controller.AddComponent<GameBehaviour>()
			: level == 2 ? controller.AddComponent<GameBehaviour2>() : (dynamic)controller.AddComponent<GameBehaviour3>();
		game.generalSkin = new GUISkin();
		// material1 is Lives3, the Lives object's starting material, followed by Lives2 and
		// Lives1.
		game.material1 = new Material("Lives3");
		game.material2 = new Material("Lives2");
		game.material3 = new Material("Lives1");
		game.enemyMaterial = new Material("EnemyLeft");
		game.delay = 3f;
		game.enemy = enemy.rigidbody;
	}

	// The spheres run between the bases at x 0 (left) and x 100 (right).
	static void HighScores() {
		// The view spans x about -21.1 to 121.1 (80 × 1280/720 ≈ 142.2 wide) and y -110 to -30.
		// The bases, 80 high at y -70, fill it top to bottom.
		Camera(50, -70);
		// The sphere is solid, not a trigger, so its hits on the bases come as OnCollisionEnter.
		// It has no gravity.
		GameObject sphere = Prefab(Solid(Thing("Sphere", "Untagged", 0, 0, 0, 5, 5, 5, "SphereStart"), false), false);
		HighScoresAnimationController animation = sphere.AddComponent<HighScoresAnimationController>();
		animation.material1 = new Material("SphereLeft");
		animation.material2 = new Material("SphereRight");
		animation.material3 = new Material("SphereMoving");
		animation.moveSpeed = 20;
		// HighScoresBase is the right base at x 100, and HighScoresBase2 is the left one at x 0.
		// Their tags tell them apart.
		Solid(Thing("HighScoresBase", "HighScoresBase", 100, -70, 2, 4, 80, 10, "Base"), false);
		Solid(Thing("HighScoresBase2", "HighScoresBase2", 0, -70, 2, 4, 80, 10, "Base"), false);
		HighScoreScript script = Thing("HighScores", "Untagged", 0, 0, 0, 1, 1, 1, null).AddComponent<HighScoreScript>();
		script.backSkin = new GUISkin();
		script.skin = new GUISkin();
		script.sphere = sphere.rigidbody;
		script.force = 5;
	}

	static void Credits() {
		Camera(0, 0);
		CreditsScript script = Thing("Credits", "Untagged", 0, 0, 0, 1, 1, 1, null).AddComponent<CreditsScript>();
		script.backSkin = new GUISkin();
		script.skin = new GUISkin();
	}

	// EnemyGenerator fits the ground, wall, cannon and base to the view when it starts.
	static void Cannon() {
		Camera(0, 0);
		EnemyGenerator generator = Thing("EnemyGenerator", "Untagged", 0, 0, 0, 1, 1, 1, null).AddComponent<EnemyGenerator>();
		// The arguments are width, height and move speed; for example, GroundEnemy1 is a 4 by 4
		// box at speed 5.
		generator.ground1 = CannonEnemy("GroundEnemy1", 4, 4, 5);
		generator.ground2 = CannonEnemy("GroundEnemy2", 6, 5, 4);
		generator.ground3 = CannonEnemy("GroundEnemy3", 8, 6, 3);
		generator.air1 = CannonEnemy("AirEnemy1", 5, 3, 8);
		generator.air2 = CannonEnemy("AirEnemy2", 6, 3, 7);
		generator.air3 = CannonEnemy("AirEnemy3", 7, 3, 6);
		generator.delay = 3;
		// Ground, wall, cannon and base share one z, so their depth ranges line up for the box
		// test in Contacts.
		Solid(Thing("Ground", "Ground", 0, 0, 8.712966f, 1, 1, 10, "Ground"), false);
		Thing("Wall", "Wall", 0, 0, 8.712966f, 4, 1, 4, "Wall");
		GameObject shell = Prefab(Solid(Thing("Shell", "Untagged", 0, 0, 0, 1, 1, 1, "Shell"), true), true);
		BulletController shellController = shell.AddComponent<BulletController>();
		shellController.speed = 10;
		shellController.bounce = 10;
		CannonController cannon = Thing("Cannon", "Cannon", 0, 0, 8.712966f, 8, 3, 2, "Cannon").AddComponent<CannonController>();
		cannon.rotateSpeed = 30;
		cannon.bullet = shell.rigidbody;
		cannon.bulletSpeed = 10;
		Thing("CannonBase", "CannonBase", 0, 0, 8.712966f, 6, 4, 2, "CannonBase");
		Thing("Wheel1", "Untagged", -50, 19.5f, 7, 3, 3, 1, "Wheel").AddComponent<WheelController>().rotateSpeed = 90;
		Thing("Wheel2", "Untagged", -45, 19.5f, 7, 3, 3, 1, "Wheel").AddComponent<WheelController>().rotateSpeed = 90;
	}

	/// <summary>
	/// Each enemy is its own prefab: a trigger box 4 deep with no gravity and 1 health, using a
	/// material named after itself.
	/// </summary>
	static Rigidbody CannonEnemy(string name, float width, float height, int moveSpeed) {
		GameObject enemy = Prefab(Solid(Thing(name, "Enemy", 0, 0, 0, width, height, 4, name), true), false);
		GroundController controller = enemy.AddComponent<GroundController>();
		controller.moveSpeed = moveSpeed;
		controller.health = 1;
		return enemy.rigidbody;
	}

	static void FallingObjects() {
		Camera(0, 0);
		// The four prefabs differ only in material. The same four Rigidbodies go to the generator
		// and to the cube, in the same order.
		Rigidbody[] objects = new Rigidbody[4];
		string[] colours = { "Red", "Green", "Blue", "Yellow" };
		for (int i = 0; i < 4; i++) {
			GameObject falling = Prefab(Solid(Thing("FallingObject" + (i + 1), "Untagged", 0, 0, 0, 3, 3, 3, colours[i]), false), true);
			falling.AddComponent<BulletControler>();
			objects[i] = falling.rigidbody;
		}
		BulletGenerator generator = Thing("BulletGenerator", "Untagged", 0, 0, 0, 1, 1, 1, null).AddComponent<BulletGenerator>();
		generator.bullet1 = objects[0];
		generator.bullet2 = objects[1];
		generator.bullet3 = objects[2];
		generator.bullet4 = objects[3];
		generator.delay = 1;
		// Basket and Cube have no Collider, so Contacts never reports them. Among the scene
		// objects here, only Floor is solid.
		Thing("Basket", "Untagged", 0, -30, 6, 10, 3, 4, "Basket").AddComponent<BasketControler>().moveSpeed = 30;
		CubeControler cube = Thing("Cube", "Untagged", 20, -10, 6, 3, 3, 3, "Cube").AddComponent<CubeControler>();
		cube.rotationSpeed = 10;
		cube.projectile1 = objects[0];
		cube.projectile2 = objects[1];
		cube.projectile3 = objects[2];
		cube.projectile4 = objects[3];
		Solid(Thing("Floor", "Untagged", 0, -37, 6, 140, 2, 10, "Floor"), false).AddComponent<FloorController>();
		Thing("Timer", "Untagged", 0, 0, 0, 1, 1, 1, null).AddComponent<TimingScript>();
	}

	// The orthographic camera: the view is 80 units high around x, y.
	static void Camera(float x, float y) {
		Thing("Main Camera", "MainCamera", x, y, -10, 1, 1, 1, null).AddComponent<UnityEngine.Camera>().orthographicSize = 40;
	}

	/// <summary>
	/// localScale doubles as the box size: Contacts and Visibility use position plus or minus half
	/// of it. A null material adds no Renderer, so the object is never checked for leaving the
	/// view.
	/// </summary>
	static GameObject Thing(string name, string tag, float x, float y, float z, float width, float height, float depth, string material) {
		GameObject thing = new GameObject(name);
		thing.tag = tag;
		thing.transform.position = new Vector3(x, y, z);
		thing.transform.localScale = new Vector3(width, height, depth);
		if (material != null)
			thing.AddComponent<Renderer>().material = new Material(material);
		return thing;
	}

	/// <summary>
	/// With trigger set, every contact involving this object is sent as OnTriggerEnter to both
	/// sides.
	/// </summary>
	static GameObject Solid(GameObject thing, bool trigger) {
		thing.AddComponent<Collider>().isTrigger = trigger;
		return thing;
	}

	// A prefab is not in the scene: it has a Rigidbody, as the scripts instantiate it by one.
	static GameObject Prefab(GameObject thing, bool gravity) {
		Engine.objects.Remove(thing);
		thing.AddComponent<Rigidbody>().useGravity = gravity;
		return thing;
	}
}
