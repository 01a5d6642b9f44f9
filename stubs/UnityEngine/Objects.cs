// Stand-in for the Unity engine, not the engine: the scene objects and components of the UnityEngine
// API that the scripts in src/ call, behaving as shared/PROJECT.md says. Engine.cs runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;

		// Copies the original's object with a field-wise copy of each component, places the copy and
		// returns its component of the original's type.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = ((Component)original).gameObject;
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.components.Clear();
			foreach (Component component in source.components) {
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy.GetComponent(original.GetType());
		}

		// The object goes at the end of the frame.
		public static void Destroy(Object obj) {
			((GameObject)obj).destroyed = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;

		// A new object joins the scene that is loaded; the host takes prefabs out of it.
		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }
		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }

		public Component GetComponent(Type type) {
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject FindWithTag(string tag) {
			return Engine.objects.FirstOrDefault(o => o.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }

		public Component GetComponent(Type type) {
			return gameObject.GetComponent(type);
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }

		public void Invoke(string methodName, float time) {
			InvokeRepeating(methodName, time, 0);
		}

		// A repeat rate of 0 runs the method once.
		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Time.time + time, repeat = repeatRate });
		}

		public static void print(object message) {
			Console.WriteLine(message);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		public Quaternion rotation {
			get { return Quaternion.Euler(eulerAngles); }
			set { eulerAngles = value.eulerAngles; }
		}
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		// Moves along the object's own axes.
		public void Translate(Vector3 translation) {
			position = position + rotation * translation;
		}

		// Adds the angles, each kept in [0, 360).
		public void Rotate(Vector3 eulers) {
			Vector3 sum = eulerAngles + eulers;
			eulerAngles = new Vector3(Wrap(sum.x), Wrap(sum.y), Wrap(sum.z));
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) {
			Rotate(new Vector3(xAngle, yAngle, zAngle));
		}

		static float Wrap(float angle) {
			return ((angle % 360) + 360) % 360;
		}
	}

	public enum ForceMode { Impulse }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool useGravity = true;

		// An impulse on a body of mass 1 changes its velocity by the force.
		public void AddForce(Vector3 force, ForceMode mode) {
			velocity = velocity + force;
		}

		public void AddRelativeForce(Vector3 force, ForceMode mode) {
			AddForce(transform.rotation * force, mode);
		}
	}

	// Its box is the object's position plus or minus half its localScale.
	public class Collider : Component {
		public bool isTrigger;
	}

	public struct ContactPoint {
		public Vector3 point;
	}

	public class Collision {
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public class Renderer : Component {
		public Material material;
		internal bool visible;
	}

	public class Material : Object {
		public Material(string name) {
			this.name = name;
		}
	}

	public class AudioClip : Object {
		public AudioClip(string name) {
			this.name = name;
		}
	}

	public class AudioSource : Component {
		public void PlayOneShot(AudioClip clip) {
			Console.WriteLine("sound: " + clip.name);
		}
	}

	// An orthographic camera: the view is orthographicSize above and below its position, and as
	// much wider as the screen is.
	public class Camera : Component {
		public float orthographicSize = 5;

		public static Camera main {
			get { return (Camera)Engine.objects.Select(o => o.GetComponent(typeof(Camera))).FirstOrDefault(c => c != null); }
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			float aspect = (float)Screen.width / Screen.height;
			return new Vector3(
				transform.position.x + (position.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect,
				transform.position.y + (position.y / Screen.height - 0.5f) * 2 * orthographicSize,
				transform.position.z + position.z);
		}
	}
}
