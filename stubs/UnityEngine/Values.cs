// Stand-in for the Unity engine, not the engine: the value types of the UnityEngine API that the
// scripts in src/ call.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString() {
			return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	// A rotation kept as its Euler angles in degrees, applied about z, then x, then y.
	public struct Quaternion {
		/// <summary>
		/// Unity's Quaternion holds x, y, z and w. This stub holds only Euler angles, so its
		/// default value is the identity rotation, unlike Unity's all-zero default.
		/// </summary>
		public Vector3 eulerAngles;

		public static Quaternion identity { get { return new Quaternion(); } }

		public static Quaternion Euler(Vector3 euler) {
			return new Quaternion { eulerAngles = euler };
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point) {
			Vector3 e = rotation.eulerAngles * (float)(Math.PI / 180);
			float x = point.x * MathF.Cos(e.z) - point.y * MathF.Sin(e.z);
			float y = point.x * MathF.Sin(e.z) + point.y * MathF.Cos(e.z);
			float z = point.z;
			float y2 = y * MathF.Cos(e.x) - z * MathF.Sin(e.x);
			float z2 = y * MathF.Sin(e.x) + z * MathF.Cos(e.x);
			return new Vector3(x * MathF.Cos(e.y) + z2 * MathF.Sin(e.y), y2, z2 * MathF.Cos(e.y) - x * MathF.Sin(e.y));
		}
	}

	// GUI pixels from the top left.
	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		internal bool Contains(float px, float py) {
			return px >= x && px < x + width && py >= y && py < y + height;
		}
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }

		/// <summary>
		/// Components print unformatted here, as RGBA(1, 1, 1, 1). Unity prints each with three
		/// decimals.
		/// </summary>
		public override string ToString() {
			return string.Format("RGBA({0}, {1}, {2}, {3})", r, g, b, a);
		}
	}
}
