/*
 * Runs one timed round: on start it finds the screen edges in world space, starts a 90-second
 * countdown and schedules enemy spawns every delay seconds. Each frame it reads the static lives
 * and score of PlayerScript2 and swaps the material of the object tagged Lives to show three, two
 * or one life. The round ends in one of two ways: a loss saves a high score under the prefs name
 * and loads scene 4, and a time-out stores the score in player prefs and loads scene 3. OnGUI
 * draws the score and the remaining seconds in the bottom corners.
 */
using UnityEngine;

[System.Serializable]
public class GameBehaviour2 : MonoBehaviour {

	public float rightMargin;
	public float leftMargin;
	public float topMargin;
	public float bottomMargin;
	public PlayerScript2 playerscript;
	public HighScoreScript highScoreScript;
	public static string username;
	public static int score;
	public GUISkin generalSkin;
	public Material material1;
	public Material material2;
	public Material material3;
	public Material enemyMaterial;
	public float delay;
	public Rigidbody enemy;
	/// <summary>
	/// Round length in seconds; Start overwrites it with 90, whatever the inspector holds.
	/// </summary>
	public int timer2;
	public int timeLeft2;


	public void Start () {
		
		leftMargin = Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).x;
		rightMargin = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0,0)).x;
		topMargin = Camera.main.ScreenToWorldPoint(new Vector3(0,Screen.height,0)).y;
		bottomMargin = Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).y;
		timer2 = 90;

		// First spawn comes after delay seconds, then one more every delay seconds.
		InvokeRepeating("GenerateEnemies", delay, delay);

	}

	public void Update () {

		// The cast truncates: at 89.4 seconds, 90 - 89.4 = 0.6 becomes 0 and the time-out below
		// fires; at 88.7 it still shows 1.
		timeLeft2 = (int)(timer2 - (Time.timeSinceLevelLoad));

		playerscript = GetComponent(typeof(PlayerScript2)) as PlayerScript2;

		// A scene object tagged Lives must exist, or the material writes below fail.
		GameObject lives = GameObject.FindWithTag("Lives");

		// Only the exact counts 3, 2 and 1 change the material; any other count leaves the last
		// one in place.
		if (PlayerScript2.lives == 3)
			lives.renderer.material = material1;
		
		if (PlayerScript2.lives == 2)
			lives.renderer.material = material2;

		if (PlayerScript2.lives == 1)
			lives.renderer.material = material3;

		if (PlayerScript2.lives <= 0)
		{
			username = PlayerPrefs.GetString("currentUsername");
			score = PlayerScript2.score;
			highScoreScript = GetComponent(typeof(HighScoreScript)) as HighScoreScript;
			HighScoreScript.SaveHighScore(username, score);
			Application.LoadLevel(4);

		}

		if (timeLeft2 < 1)
		{
			// A time-out only stores the score under a prefs key; it does not write the high-score
			// table.
			PlayerPrefs.SetInt("Current Score", PlayerScript2.score);
			Application.LoadLevel(3);
		}

	}

	public void GenerateEnemies()
	{
		EnemyBehaviour enemybehaviour;
		Rigidbody enemycopy = null;
		// The integer overload excludes its upper bound, so random is 1 or 2 with even odds.
		int random = Random.Range(1, 3);
		// Pixel fractions are used directly as world y: a 1080-pixel-high screen gives 98 on the
		// right and 46 on the left.
		int rightHeight = Screen.height / 11;
		int leftHeight = Screen.height / 23;

		if( random == 1) {
			enemycopy = Instantiate(enemy, new Vector3(rightMargin, rightHeight, 8), Quaternion.identity) as Rigidbody;
			enemybehaviour = enemycopy.GetComponent(typeof(EnemyBehaviour)) as EnemyBehaviour;
			// Right-edge enemies get direction 1, and left-edge enemies get direction 2 plus the
			// enemy material.
			enemybehaviour.direction = 1;
		}

		if (random == 2) {
			enemycopy = Instantiate(enemy, new Vector3(leftMargin, leftHeight, 8), Quaternion.identity) as Rigidbody;
			enemybehaviour = enemycopy.GetComponent(typeof(EnemyBehaviour)) as EnemyBehaviour;
			enemybehaviour.direction = 2;
			enemycopy.renderer.material = enemyMaterial;
		}
	}

	public void OnGUI()
	{
		GUI.skin = generalSkin;
		// The font scales with screen width: 1400 pixels gives size 40.
		generalSkin.label.fontSize = Screen.width/35;


		// Dividing the height by 1.13 and 1.07 places the two rows near the bottom: on a
		// 1000-pixel-high screen they sit at about 885 and 935.
		GUI.Label(
			new Rect(
			Screen.width/22,
			Screen.height/1.13f,
			Screen.width/2,
			Screen.height/12),
			"Score");

		GUI.Label(
			new Rect(
			Screen.width/22,
			Screen.height/1.07f,
			Screen.width/2,
			Screen.height/12),
			PlayerScript2.score.ToString());

		// The right column starts at width/1.23, about 81 percent of the way across.
		GUI.Label(
			new Rect(
			Screen.width/1.23f,
			Screen.height/1.13f,
			Screen.width/2,
			Screen.height/12),
			"Time Left");

		GUI.Label(
			new Rect(
			Screen.width/1.23f,
			Screen.height/1.07f,
			Screen.width/2,
			Screen.height/12),
			timeLeft2.ToString());

	}
}
