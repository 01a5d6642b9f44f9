using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The start: loads scene 0, or the scene whose number is the argument, then reads commands from
// standard input, one a line, until it ends:
//   run N                      N frames of 0.02 s, then the screen is shown
//   hold KEY, release KEY      up, down, left, right, space, 1 to 4, backspace
//   click X Y                  a click at GUI pixel X, Y (from the top left) in the next frame
//   mousedown X Y, mouseup     the mouse held down there, for the on-screen move buttons
//   type TEXT                  the characters are typed in the next frame
public static class Program {
	public static void Main(string[] args) {
		Engine.buildLevel = Scenes.Build;
		Engine.Start(args.Length > 0 ? int.Parse(args[0]) : 0);
		string line;
		while ((line = Console.ReadLine()) != null) {
			string command = line.Trim();
			string[] words = command.Split(' ');
			string rest = command.Substring(words[0].Length).Trim();
			switch (words[0]) {
				case "run": Engine.Run(int.Parse(rest)); Show(); break;
				case "hold": Engine.Hold(rest); break;
				case "release": Engine.Release(rest); break;
				case "click": Engine.Click(Number(words[1]), Number(words[2])); break;
				case "mousedown": Engine.MouseDown(Number(words[1]), Number(words[2])); break;
				case "mouseup": Engine.MouseUp(); break;
				case "type": Engine.Type(rest); break;
				case "": break;
				default: Console.WriteLine("unknown command: " + words[0]); break;
			}
		}
	}

	static float Number(string word) {
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	// The level, each label and text area drawn in the last frame, and each live object.
	static void Show() {
		Console.WriteLine("== scene " + Application.loadedLevel + ", " + Time.timeSinceLevelLoad.ToString("F2", CultureInfo.InvariantCulture) + " s into it");
		foreach (GUI.DrawnText text in GUI.drawn)
			Console.WriteLine("  " + text.control + " \"" + text.text + "\"" + (text.color.Equals(Color.white) ? "" : " in " + text.color));
		foreach (GameObject thing in Engine.objects) {
			Transform transform = thing.transform;
			Console.WriteLine("  " + thing.name + (thing.tag == "Untagged" ? "" : " [" + thing.tag + "]") + " at " + transform.position
				+ (thing.renderer == null ? "" : ", material " + thing.renderer.material.name)
				+ (transform.eulerAngles.Equals(new Vector3()) ? "" : ", turned " + transform.eulerAngles));
		}
	}
}
