// Stand-in for the Unity engine, not the engine: the static services of the UnityEngine API that the
// scripts in src/ call (screen, time, input, random numbers, levels, saved preferences and the
// immediate-mode GUI). Engine.cs sets their state frame by frame.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Screen {
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Time {
		public static float deltaTime { get { return Engine.step; } }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	// Keys by name: up, down, left, right, space, 1 to 4, backspace.
	public static class Input {
		internal static readonly HashSet<string> held = new HashSet<string>();
		internal static readonly HashSet<string> pressed = new HashSet<string>();

		public static bool GetKey(string name) {
			return held.Contains(name);
		}

		public static bool GetKeyDown(string name) {
			return pressed.Contains(name);
		}

		// -1, 0 or 1 from the held arrow keys.
		public static float GetAxis(string axisName) {
			bool horizontal = axisName == "Horizontal";
			return (GetKey(horizontal ? "right" : "up") ? 1 : 0) - (GetKey(horizontal ? "left" : "down") ? 1 : 0);
		}
	}

	public static class Random {
		static System.Random generator = new System.Random();

		public static int seed { set { generator = new System.Random(value); } }

		// The maximum is left out.
		public static int Range(int min, int max) {
			return generator.Next(min, max);
		}

		public static float Range(float min, float max) {
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }

		// The level replaces the scene at the end of the frame.
		public static void LoadLevel(int index) {
			Engine.nextLevel = index;
		}
	}

	// Kept for the run; missing keys read "" and 0.
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static void SetString(string key, string value) {
			values[key] = value;
		}

		public static string GetString(string key) {
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : "";
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
		}

		public static int GetInt(string key) {
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static bool HasKey(string key) {
			return values.ContainsKey(key);
		}

		public static void Save() {
		}

		public static void DeleteAll() {
			values.Clear();
		}
	}

	public class GUIStyle {
		public int fontSize;
	}

	public class GUISkin : Object {
		public GUIStyle label = new GUIStyle();
	}

	public enum EventType { Repaint, KeyDown }

	public class Event {
		public EventType type;

		public static Event current = new Event();
	}

	// Immediate-mode controls, drawn once a frame with that frame's mouse and keyboard.
	public static class GUI {
		public static GUISkin skin;
		public static Color color = Color.white;

		// What the labels and text areas drew in the last frame, for the host to show.
		public static readonly List<DrawnText> drawn = new List<DrawnText>();
		internal static float mouseX;
		internal static float mouseY;
		internal static bool mouseHeld;
		internal static bool clicked;
		internal static string typed = "";
		internal static string focused;
		static string nextControlName;

		public struct DrawnText {
			public string control;
			public string text;
			public Color color;
		}

		public static void Label(Rect position, string text) {
			drawn.Add(new DrawnText { control = "label", text = text, color = color });
		}

		// True in the frame a click lands in it.
		public static bool Button(Rect position, string text) {
			return clicked && position.Contains(mouseX, mouseY);
		}

		// True in each frame the mouse is held down in it.
		public static bool RepeatButton(Rect position, string text) {
			return (mouseHeld || clicked) && position.Contains(mouseX, mouseY);
		}

		// With keyboard focus it takes the typed characters, loses one to a held Backspace each
		// frame, and never grows past maxLength.
		public static string TextArea(Rect position, string text, int maxLength) {
			string name = nextControlName;
			nextControlName = null;
			if (clicked && position.Contains(mouseX, mouseY))
				focused = name;
			if (name != null && focused == name) {
				if (Input.GetKey("backspace") && text.Length > 0)
					text = text.Substring(0, text.Length - 1);
				text += typed;
				if (text.Length > maxLength)
					text = text.Substring(0, maxLength);
			}
			drawn.Add(new DrawnText { control = "text area", text = text, color = color });
			return text;
		}

		public static void SetNextControlName(string name) {
			nextControlName = name;
		}

		public static void FocusControl(string name) {
			focused = name;
		}

		public static string GetNameOfFocusedControl() {
			return focused ?? "";
		}
	}
}
