// Stand-in for the Unity engine, not the engine: the frame loop that the engine runs around the
// scripts (shared/PROJECT.md, "What the engine stand-in does"), and the host-side members with which
// a host builds the levels, gives the next frame's input and runs frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const float step = 0.02f;
		const float gravity = -9.81f;

		// Builds the level of that build-list number: its objects join the scene as they are made.
		public static Action<int> buildLevel;
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static int? nextLevel;
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int frame;
		static float levelStart;

		internal class Invocation {
			public MonoBehaviour target;
			public string method;
			public float due;
			public float repeat;
		}

		// A new run: time from 0, no input, the level loaded.
		public static void Start(int level) {
			frame = 0;
			nextLevel = null;
			Input.held.Clear();
			Input.pressed.Clear();
			GUI.mouseHeld = false;
			GUI.clicked = false;
			GUI.typed = "";
			GUI.focused = null;
			Load(level);
		}

		// The key goes down in the next frame and stays down until released.
		public static void Hold(string key) {
			Input.held.Add(key);
			Input.pressed.Add(key);
		}

		public static void Release(string key) {
			Input.held.Remove(key);
		}

		// A click at GUI pixel x, y in the next frame.
		public static void Click(float x, float y) {
			GUI.mouseX = x;
			GUI.mouseY = y;
			GUI.clicked = true;
		}

		public static void MouseDown(float x, float y) {
			GUI.mouseX = x;
			GUI.mouseY = y;
			GUI.mouseHeld = true;
		}

		public static void MouseUp() {
			GUI.mouseHeld = false;
		}

		public static void Type(string text) {
			GUI.typed += text;
		}

		public static void Run(int frames) {
			for (int i = 0; i < frames; i++)
				Frame();
		}

		static void Load(int level) {
			objects.Clear();
			invokes.Clear();
			touching.Clear();
			GUI.drawn.Clear();
			Application.loadedLevel = level;
			levelStart = frame * step;
			Time.timeSinceLevelLoad = 0;
			buildLevel(level);
		}

		static void Frame() {
			Time.time = frame * step;
			Time.timeSinceLevelLoad = Time.time - levelStart;
			List<MonoBehaviour> behaviours = Live<MonoBehaviour>();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started)) {
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in behaviours)
				Send(behaviour, "FixedUpdate");
			foreach (Rigidbody body in Live<Rigidbody>()) {
				if (body.useGravity)
					body.velocity.y += gravity * step;
				body.transform.position = body.transform.position + body.velocity * step;
			}
			Contacts();
			foreach (MonoBehaviour behaviour in behaviours)
				Send(behaviour, "Update");
			for (int i = 0; i < invokes.Count; i++) {
				Invocation call = invokes[i];
				if (call.due > Time.time)
					continue;
				if (call.repeat > 0)
					call.due += call.repeat;
				else
					invokes.RemoveAt(i--);
				Send(call.target, call.method);
			}
			GUI.drawn.Clear();
			Event.current.type = Input.pressed.Count > 0 || GUI.typed != "" ? EventType.KeyDown : EventType.Repaint;
			foreach (MonoBehaviour behaviour in behaviours)
				Send(behaviour, "OnGUI");
			Visibility();
			invokes.RemoveAll(call => call.target.gameObject.destroyed);
			objects.RemoveAll(o => o.destroyed);
			Input.pressed.Clear();
			GUI.clicked = false;
			GUI.typed = "";
			frame++;
			if (nextLevel != null) {
				int level = nextLevel.Value;
				nextLevel = null;
				Load(level);
			}
		}

		// Boxes that begin to overlap, where one of the two objects has a Rigidbody: both get
		// OnTriggerEnter if either is a trigger, else OnCollisionEnter.
		static void Contacts() {
			List<Collider> colliders = Live<Collider>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (a.rigidbody == null && b.rigidbody == null)
						continue;
					Vector3 pa = a.transform.position, pb = b.transform.position, sa = a.transform.localScale, sb = b.transform.localScale;
					bool overlap = Math.Abs(pa.x - pb.x) < (sa.x + sb.x) / 2 && Math.Abs(pa.y - pb.y) < (sa.y + sb.y) / 2 && Math.Abs(pa.z - pb.z) < (sa.z + sb.z) / 2;
					if (!overlap) {
						touching.Remove((a, b));
						continue;
					}
					if (!touching.Add((a, b)))
						continue;
					if (a.isTrigger || b.isTrigger) {
						SendAll(a.gameObject, "OnTriggerEnter", b);
						SendAll(b.gameObject, "OnTriggerEnter", a);
					} else {
						Vector3 middle = new Vector3(Middle(pa.x, sa.x, pb.x, sb.x), Middle(pa.y, sa.y, pb.y, sb.y), Middle(pa.z, sa.z, pb.z, sb.z));
						ContactPoint[] contacts = { new ContactPoint { point = middle } };
						SendAll(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject, contacts = contacts });
						SendAll(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject, contacts = contacts });
					}
				}
			}
		}

		// The middle of where two boxes overlap, along one axis.
		static float Middle(float a, float aSize, float b, float bSize) {
			return (Math.Max(a - aSize / 2, b - bSize / 2) + Math.Min(a + aSize / 2, b + bSize / 2)) / 2;
		}

		// An object with a Renderer that was in the camera's view and is no longer.
		static void Visibility() {
			Camera camera = Camera.main;
			Vector3 min = camera.ScreenToWorldPoint(new Vector3(0, 0, 0));
			Vector3 max = camera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
			foreach (Renderer renderer in Live<Renderer>()) {
				Vector3 p = renderer.transform.position, s = renderer.transform.localScale;
				bool visible = p.x + s.x / 2 > min.x && p.x - s.x / 2 < max.x && p.y + s.y / 2 > min.y && p.y - s.y / 2 < max.y;
				if (renderer.visible && !visible)
					SendAll(renderer.gameObject, "OnBecameInvisible", null);
				renderer.visible = visible;
			}
		}

		static List<T> Live<T>() {
			return objects.SelectMany(o => o.components.OfType<T>()).ToList();
		}

		static void SendAll(GameObject target, string name, object argument) {
			foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList())
				Send(behaviour, name, argument);
		}

		// Script methods are found by name, as the engine does.
		static void Send(MonoBehaviour target, string name, object argument = null) {
			(Type, string) key = (target.GetType(), name);
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
				methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method != null)
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument });
		}
	}
}
