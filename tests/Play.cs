using System;
using System.IO;
using System.Linq;
using UnityEngine;

// The scripts keep static state, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scenes as a user would: keys, clicks, typing and frames.
static class Play {
	// As a new run of the program: no saved preferences, the scripts' static state as it starts.
	public static void Start(int scene) {
		PlayerPrefs.DeleteAll();
		HighScoreScript.usernames = new string[5];
		HighScoreScript.scores = new int[5];
		SetScores(0);
		UnityEngine.Random.seed = 7;
		Engine.buildLevel = Scenes.Build;
		Engine.Start(scene);
	}

	public static void Press(string key) {
		Engine.Hold(key);
		Engine.Run(1);
		Engine.Release(key);
	}

	public static void Click(float x, float y) {
		Engine.Click(x, y);
		Engine.Run(1);
	}

	// The level's enemy prefab, as its game script holds it.
	public static EnemyBehaviour EnemyPrefab() {
		dynamic game = Find("GameController").GetComponent(typeof(MonoBehaviour));
		return (EnemyBehaviour)((Rigidbody)game.enemy).GetComponent(typeof(EnemyBehaviour));
	}

	// Shots no longer end a long run in a level.
	public static void KeepAlive() {
		PlayerScript.lives = PlayerScript2.lives = PlayerScript3.lives = 1000;
	}

	public static void SetScores(int score) {
		PlayerScript.score = PlayerScript2.score = PlayerScript3.score = score;
	}

	public static GameObject Find(string name) {
		return Engine.objects.FirstOrDefault(o => o.name == name);
	}

	public static int Count(string name) {
		return Engine.objects.Count(o => o.name == name);
	}

	public static T Script<T>() where T : Component {
		return Engine.objects.Select(o => (T)o.GetComponent(typeof(T))).First(c => c != null);
	}

	public static string[] Texts() {
		return GUI.drawn.Select(t => t.text).ToArray();
	}

	// A prefab of the scene, put where a test needs it.
	public static Rigidbody Spawn(Rigidbody prefab, float x, float y, float z) {
		return (Rigidbody)UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, z), Quaternion.identity);
	}

	// What the scripts print and play while the action runs.
	public static string Output(Action action) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			action();
		} finally {
			Console.SetOut(console);
		}
		return output.ToString();
	}
}
