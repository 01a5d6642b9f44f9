/*
 * Keeps a five-entry high-score table in PlayerPrefs and draws it. SaveHighScore, which is static,
 * reads the stored table into the shared usernames and scores arrays, merges one name and score
 * into it, and writes the five username/score key pairs back. GetHighScore and SortHighScores,
 * scheduled from Start and from every Update, reload those keys into the same arrays and order
 * them highest first for OnGUI to draw. LoadScores, SaveScores and BubbleSort keep a second table
 * as two delimiter-joined strings under their own keys, sized by topScoresLimit.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class HighScoreScript : MonoBehaviour {
	/// <summary>
	/// Skin for the back button only; OnGUI switches to skin for the labels after drawing it.
	/// </summary>
	public GUISkin backSkin;
	public GUISkin skin;
	public Rigidbody sphere;
	public float force;
	
	/// <summary>
	/// Hold the raw delimiter-joined strings as they pass between PlayerPrefs and the lists in
	/// LoadScores and SaveScores.
	/// </summary>
	private object tempTopScores;
	private object tempTopPlayers;
	private String playerName;
	/// <summary>
	/// Read by SaveScores as the score to enter into the joined-string table.
	/// </summary>
	[NonSerialized]
	private static int score;
	
	/// <summary>
	/// Only its first character is used to split and join the stored strings, so it must be
	/// non-empty before LoadScores or SaveScores runs.
	/// </summary>
	private String delimeter;
	/// <summary>
	/// Number of entries LoadScores parses and SaveScores writes; SaveScores treats entry
	/// topScoresLimit - 1 as the lowest.
	/// </summary>
	private int topScoresLimit;
	
	[NonSerialized]
	public static String[] usernames = new String[5];
	[NonSerialized]
	public static int[] scores = new int[5];
	[NonSerialized]
	public static UnityScript.Lang.Array topScoresList=new UnityScript.Lang.Array();
	[NonSerialized]
	public static UnityScript.Lang.Array topPlayersList=new UnityScript.Lang.Array();
	
	public virtual void Start() {
		// Invoke schedules the load instead of running it here; the sphere loop below only uses
		// the array's length, which is fixed at 5.
		Invoke("GetHighScore", 0);
		int slot = 1;
		foreach (int i in scores) {
			// Slots 1 to 5 give heights -92.5, -81, -69.5, -58 and -46.5, one sphere per table
			// row.
			var y_position = -104 + slot*11.5f;
			var position = new Vector3(50, y_position, 2);
			UnityEngine.Object.Instantiate(sphere, position, Quaternion.identity);
			slot++;
		}
		return;
	}
	public virtual void Update() {
		// Reloading every frame lets the table pick up keys written by SaveHighScore while the
		// scene is open.
		Invoke("GetHighScore", 0);
		return;
	}
	/// <summary>
	/// Merges one name and score into the five stored slots: a name already present keeps its one
	/// slot and can only rise, while a new name is inserted by rank. score is compared with the
	/// runtime's dynamic greater-than and then unboxed, so it should be a boxed int; username is
	/// coerced to String when stored.
	/// </summary>
	public static void SaveHighScore(System.Object username, System.Object score) {
		var isNewName = true;
		// The saved table is read first, so a game that ends before the high-score scene has been
		// opened in this run keeps the stored entries.
		for (int i = 0 ; i < 5 ; i++) {
			usernames[i] = PlayerPrefs.GetString(RuntimeServices.op_Addition("username", i));
			scores[i] = PlayerPrefs.GetInt(RuntimeServices.op_Addition("score", i));
		}
		for (int i = 0 ; i < 5 ; i++) {
			String key = usernames[i];
			// Names are compared as strings.
			if (key != null && username.Equals(key)) {
				isNewName = false;
				// Only a higher score replaces the stored one; an equal or lower score leaves the
				// table as read, and the else branch below rewrites it unchanged.
				if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", score, scores[i]))) {
					// Display the array before sorting
					print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(usernames[0], " "), scores[0]));
					print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(usernames[1], " "), scores[1]));
					print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(usernames[2], " "), scores[2]));
					print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(usernames[3], " "), scores[3]));
					print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(usernames[4], " "), scores[4]));
					// The raised score may now outrank entries above it, so both arrays are
					// re-sorted together, highest first.
					scores[i] = RuntimeServices.UnboxInt32(score);
					var count = 5;
					for (int j = 0 ; j < count ; j++) {
						// Five passes of four adjacent comparisons; strict < keeps tied entries in
						// their existing order.
						for (int l = 0 ; l < (count - 1) ; l++) {
							if (scores[l] < scores[l + 1]) {
								var score_value = scores[l + 1];
								scores[l + 1] = scores[l];
								scores[l] = score_value;
								var username_value = usernames[l + 1];
								usernames[l + 1] = usernames[l];
								usernames[l] = username_value;
							}
						}
					}

					// Display the array after sorting
					print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(usernames[0], " "), scores[0]));
					print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(usernames[1], " "), scores[1]));
					print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(usernames[2], " "), scores[2]));
					print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(usernames[3], " "), scores[3]));
					print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(usernames[4], " "), scores[4]));
				}
				// One slot a name: empty slots share the empty name.
				break;
			}
		}
		// isNewName stays true only when no slot matched the name.
		if (isNewName) {
			// The person is not in the highscores
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", score, scores[0]))) {
				PlayerPrefs.SetString("username4", usernames[3]);
				PlayerPrefs.SetInt("score4", scores[3]);
				PlayerPrefs.SetString("username3", usernames[2]);
				PlayerPrefs.SetInt("score3", scores[2]);
				PlayerPrefs.SetString("username2", usernames[1]);
				PlayerPrefs.SetInt("score2", scores[1]);
				PlayerPrefs.SetString("username1", usernames[0]);
				PlayerPrefs.SetInt("score1", scores[0]);
				PlayerPrefs.SetString("username0", (String)RuntimeServices.Coerce(username, typeof(String)));
				PlayerPrefs.SetInt("score0", RuntimeServices.UnboxInt32(score));
				PlayerPrefs.Save();
			}
			else if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", score, scores[1]))) {
				PlayerPrefs.SetString("username4", usernames[3]);
				PlayerPrefs.SetInt("score4", scores[3]);
				PlayerPrefs.SetString("username3", usernames[2]);
				PlayerPrefs.SetInt("score3", scores[2]);
				PlayerPrefs.SetString("username2", usernames[1]);
				PlayerPrefs.SetInt("score2", scores[1]);
				PlayerPrefs.SetString("username1", (String)RuntimeServices.Coerce(username, typeof(String)));
				PlayerPrefs.SetInt("score1", RuntimeServices.UnboxInt32(score));
				PlayerPrefs.Save();
			}
			else if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", score, scores[2]))) {
				PlayerPrefs.SetString("username4", usernames[3]);
				PlayerPrefs.SetInt("score4", scores[3]);
				PlayerPrefs.SetString("username3", usernames[2]);
				PlayerPrefs.SetInt("score3", scores[2]);
				PlayerPrefs.SetString("username2", (String)RuntimeServices.Coerce(username, typeof(String)));
				PlayerPrefs.SetInt("score2", RuntimeServices.UnboxInt32(score));
				PlayerPrefs.Save();
			}
			else if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", score, scores[3]))) {
				PlayerPrefs.SetString("username4", usernames[3]);
				PlayerPrefs.SetInt("score4", scores[3]);
				PlayerPrefs.SetString("username3", (String)RuntimeServices.Coerce(username, typeof(String)));
				PlayerPrefs.SetInt("score3", RuntimeServices.UnboxInt32(score));
				PlayerPrefs.Save();
			}
			else if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", score, scores[4]))) {
				// Beating only slot 4 replaces that entry without moving any other; a score that
				// beats no slot saves nothing.
				PlayerPrefs.SetString("username4", (String)RuntimeServices.Coerce(username, typeof(String)));
				PlayerPrefs.SetInt("score4", RuntimeServices.UnboxInt32(score));
				PlayerPrefs.Save();
			}
			}
		else {
			// A known name rewrites all five slots, re-sorted if its score rose.
			PlayerPrefs.SetString("username4", usernames[4]);
			PlayerPrefs.SetInt("score4", scores[4]);
			PlayerPrefs.SetString("username3", usernames[3]);
			PlayerPrefs.SetInt("score3", scores[3]);
			PlayerPrefs.SetString("username2", usernames[2]);
			PlayerPrefs.SetInt("score2", scores[2]);
			PlayerPrefs.SetString("username1", usernames[1]);
			PlayerPrefs.SetInt("score1", scores[1]);
			PlayerPrefs.SetString("username0", usernames[0]);
			PlayerPrefs.SetInt("score0", scores[0]);
			PlayerPrefs.Save();
		}
		return;
	}
	/// <summary>
	/// Reads the five pairs from PlayerPrefs into the shared arrays, then schedules the sort;
	/// missing keys read as an empty name and 0.
	/// </summary>
	public virtual void GetHighScore() {
		usernames[0] = PlayerPrefs.GetString("username0");
		usernames[1] = PlayerPrefs.GetString("username1");
		usernames[2] = PlayerPrefs.GetString("username2");
		usernames[3] = PlayerPrefs.GetString("username3");
		usernames[4] = PlayerPrefs.GetString("username4");
		scores[0] = PlayerPrefs.GetInt("score0");
		scores[1] = PlayerPrefs.GetInt("score1");
		scores[2] = PlayerPrefs.GetInt("score2");
		scores[3] = PlayerPrefs.GetInt("score3");
		scores[4] = PlayerPrefs.GetInt("score4");
		Invoke("SortHighScores", 0);
		return;
	}
	public virtual void SortHighScores() {
		var count = 5;
		for (int i = 0 ; i < count ; i++) {
			for (int j = 0 ; j < (count - 1) ; j++) {
				// Descending order, with names swapped alongside scores so each pair stays
				// matched.
				if (scores[j] < scores[j + 1]) {
					var score_value = scores[j + 1];
				    scores[j + 1] = scores[j];
				    scores[j] = score_value;
					var username_value = usernames[j + 1];
				    usernames[j + 1] = usernames[j];
				    usernames[j] = username_value;
				}
			}
		}
		return;
	}
	/// <summary>
	/// Returns true when both joined strings exist, after splitting them on the delimiter's first
	/// character, parsing the first topScoresLimit scores to ints and sorting; otherwise fills the
	/// lists with 0 and "No Name" and returns false.
	/// </summary>
	public virtual bool LoadScores() {
		if (PlayerPrefs.HasKey("TopScores") && PlayerPrefs.HasKey("TopPlayers")) {
			tempTopScores = PlayerPrefs.GetString("TopScores");
			tempTopPlayers = PlayerPrefs.GetString("TopPlayers");
			topScoresList = ((UnityScript.Lang.Array)(tempTopScores.ToString().Split(new Char[] { delimeter[0] })));
			topPlayersList = ((UnityScript.Lang.Array)(tempTopPlayers.ToString().Split(new Char[] { delimeter[0] })));
			for (int i = 0 ; i < topScoresLimit ; i++) {
				topScoresList[i] = UnityBuiltins.parseInt(topScoresList[i].ToString());
			}
			BubbleSort();
			return true;
		} else {
			
			for (int i = 0 ; i < topScoresLimit ; i++) {
				topScoresList[i] = 0;
				topPlayersList[i] = "No Name";
			}
			return false;
		}
	}
	public virtual void SaveScores() {
		var b = true;
		if (LoadScores() == b) {
			// After LoadScores sorts, the last entry is the lowest, so the score only enters by
			// replacing it; BubbleSort below moves it up to its rank.
			if (score > UnityBuiltins.parseInt(topScoresList[topScoresLimit - 1].ToString())) {
				topScoresList[topScoresLimit - 1] = score;
				topPlayersList[topScoresLimit - 1] = playerName;
			}
		} else {
			// With no stored table the lists hold defaults of 0, so the score simply goes in
			// first.
			topScoresList[0] = score;
			topPlayersList[0] = playerName;
		}
		BubbleSort();
		tempTopScores = string.Empty;
		tempTopPlayers = string.Empty;
		for (int i = 0 ; i < topScoresLimit ; i++) {
			print((((("" + i) + ") ") + topPlayersList[i]) + " : " + (topScoresList[i])));
			tempTopScores = (tempTopScores) + (topScoresList[i].ToString());
			tempTopPlayers = (tempTopPlayers) + (topPlayersList[i].ToString());
			// The delimiter goes between entries, not after the last: scores 5, 3, 1 are stored as
			// 5, delimiter, 3, delimiter, 1.
			if (i != (topScoresLimit - 1)) {
				tempTopScores = (tempTopScores) + (delimeter);
				tempTopPlayers = (tempTopPlayers) + (delimeter);
			}
		}
		PlayerPrefs.SetString("TopScores", tempTopScores.ToString());
		PlayerPrefs.SetString("TopPlayers", tempTopPlayers.ToString());
		PlayerPrefs.Save();
		return;
	}
	public virtual void BubbleSort() {
		var count = topScoresList.length;
		for (int i = 0 ; i < count ; i++) {
			for (int j = 0 ; j < (count - 1) ; j++) {
				// Each entry is parsed at every comparison because a list can mix ints with
				// strings split from PlayerPrefs.
				if (UnityBuiltins.parseInt(topScoresList[j].ToString()) < UnityBuiltins.parseInt(topScoresList[j + 1].ToString())) {
					var score_value = topScoresList[j + 1];
					topScoresList[j + 1] = topScoresList[j];
					topScoresList[j] = score_value;
					var username_value = topPlayersList[j + 1];
					topPlayersList[j + 1] = topPlayersList[j];
					topPlayersList[j] = username_value;
				}
			}
		}
		return;
	}
	public virtual void OnGUI() {
		GUI.skin = backSkin;
		// The back button has an empty caption and takes its look from backSkin; pressing it loads
		// scene index 0.
		if (GUI.Button(new Rect(Screen.width / 9, Screen.height / 1.25f, Screen.width / 6, Screen.height / 10), string.Empty)) {
			Application.LoadLevel(0);
		}
		GUI.skin = skin;
		// Font sizes track screen width with integer division: at width 900 the title is 36 and
		// the rows 20.
		skin.label.fontSize = Screen.width / 25;
		GUI.Label(new Rect(Screen.width / 10, Screen.height / 10, Screen.width / 2, Screen.height / 12), "Highscores");
		skin.label.fontSize = Screen.width / 45;
		// Rows sit at height/3.5, /2.8, /2.3, /1.95 and /1.68; at height 700 that is 200, 250 and
		// about 304, 359 and 417. Names start at width/6, scores at width/1.6.
		GUI.Label(new Rect(Screen.width / 6, Screen.height / 3.5f, Screen.width / 2, Screen.height / 12), (usernames[0]));
		GUI.Label(new Rect(Screen.width / 1.60f, Screen.height / 3.5f, Screen.width / 2, Screen.height / 12), (scores[0]).ToString());
		GUI.Label(new Rect(Screen.width / 6, Screen.height / 2.8f, Screen.width / 2, Screen.height / 12), (usernames[1]));
		GUI.Label(new Rect(Screen.width / 1.60f, Screen.height / 2.8f, Screen.width / 2, Screen.height / 12), (scores[1]).ToString());
		GUI.Label(new Rect(Screen.width / 6, Screen.height / 2.3f, Screen.width / 2, Screen.height / 12), (usernames[2]));
		GUI.Label(new Rect(Screen.width / 1.60f, Screen.height / 2.3f, Screen.width / 2, Screen.height / 12), (scores[2]).ToString());
		GUI.Label(new Rect(Screen.width / 6, Screen.height / 1.95f, Screen.width / 2, Screen.height / 12), (usernames[3]));
		GUI.Label(new Rect(Screen.width / 1.60f, Screen.height / 1.95f, Screen.width / 2, Screen.height / 12), (scores[3]).ToString());
		GUI.Label(new Rect(Screen.width / 6, Screen.height / 1.68f, Screen.width / 2, Screen.height / 12), (usernames[4]));
		GUI.Label(new Rect(Screen.width / 1.60f, Screen.height / 1.68f, Screen.width / 2, Screen.height / 12), (scores[4]).ToString());
		return;
	}
	// Script generated by UnityScript
	public void Main() {
	}
}
