/*
 * Runs one 180-second round. Start maps the screen edges to world x and y and schedules enemy
 * spawns every delay seconds. Each frame it reads the static lives and score of PlayerScript3 and
 * shows the life count by swapping the material on the object tagged Lives. Both endings load
 * scene 4: losing every life first saves a high score under the name stored by the menu, and
 * running out of time only writes the score to player prefs. OnGUI draws the score and the time
 * left along the bottom.
 */
using UnityEngine;

[System.Serializable]
public class GameBehaviour3 : MonoBehaviour {

	public float rightMargin;
	public float leftMargin;
	public float topMargin;
	public float bottomMargin;
	public PlayerScript3 playerscript;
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
	public int timer3;
	public int timeLeft3;

	public void Start () {
		
		leftMargin = Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).x;
		rightMargin = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0,0)).x;
		topMargin = Camera.main.ScreenToWorldPoint(new Vector3(0,Screen.height,0)).y;
		bottomMargin = Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).y;
		// Replaces any inspector value, so the round always lasts 180 seconds.
		timer3 = 180;

		// The first call comes after delay seconds and repeats at that interval.
		InvokeRepeating("GenerateEnemies", delay, delay);
	}

	public void Update () {

		// Truncated toward zero: at 179.5 seconds, 180 - 179.5 = 0.5 becomes 0, which ends the
		// round.
		timeLeft3 = (int)(timer3 - (Time.timeSinceLevelLoad));

		playerscript = GetComponent(typeof(PlayerScript3)) as PlayerScript3;

		GameObject lives = GameObject.FindWithTag("Lives");

		// Lives above 3 or below 1 keep whatever material was last set.
		if (PlayerScript3.lives == 3)
			lives.renderer.material = material1;
		
		if (PlayerScript3.lives == 2)
			lives.renderer.material = material2;
		
		if (PlayerScript3.lives == 1)
			lives.renderer.material = material3;
		
		// The lives path writes to the high-score table through the static SaveHighScore, using
		// the prefs name from the menu.
		if (PlayerScript3.lives <= 0)
		{
			username = PlayerPrefs.GetString("currentUsername");
			score = PlayerScript3.score;
			highScoreScript = GetComponent(typeof(HighScoreScript)) as HighScoreScript;
			HighScoreScript.SaveHighScore(username, score);
			Application.LoadLevel(4);
			
		}

		if (timeLeft3 < 1)
		{
			// The time-out path only records the score under a prefs key before loading.
			PlayerPrefs.SetInt("Current Score", PlayerScript3.score);
			Application.LoadLevel(4);
		}
	}

	public void GenerateEnemies()
	{
		EnemyBehaviour enemybehaviour;
		Rigidbody enemycopy = null;
		// Range(1, 3) on ints yields only 1 or 2.
		int random = Random.Range(1, 3);
		// Screen heights in pixels become world y: 720 pixels gives 720/11 = 65 for right spawns
		// and 720/23 = 31 for left spawns.
		int rightHeight = Screen.height / 11;
		int leftHeight = Screen.height / 23;

		if( random == 1) {
			enemycopy = Instantiate(enemy, new Vector3(rightMargin, rightHeight, 8), Quaternion.identity) as Rigidbody;
			enemybehaviour = enemycopy.GetComponent(typeof(EnemyBehaviour)) as EnemyBehaviour;
			// Direction 1 goes with the right-edge spawn, and direction 2 goes with the left-edge
			// spawn, which also takes the enemy material.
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
		// The label size tracks screen width: 1050 pixels gives 30.
		generalSkin.label.fontSize = Screen.width/35;
		
		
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
			PlayerScript3.score.ToString());
		
		// The right-hand labels start at width/1.23, roughly 81 percent across.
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
			timeLeft3.ToString());
		
	}
}
