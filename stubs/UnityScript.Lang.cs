// Stand-in for the UnityScript language library, not the library: a small working replacement for
// the members of UnityScript.Lang that the scripts converted from UnityScript call.
using System.Collections.Generic;

namespace UnityScript.Lang {
	// A list of values that grows when it is set past its end.
	public class Array {
		readonly List<object> items = new List<object>();

		public static explicit operator Array(System.Array values) {
			Array array = new Array();
			foreach (object value in values)
				array.items.Add(value);
			return array;
		}

		public object this[int index] {
			get { return items[index]; }
			set {
				while (items.Count <= index)
					items.Add(null);
				items[index] = value;
			}
		}

		public int length { get { return items.Count; } }
	}

	public static class UnityBuiltins {
		public static int parseInt(string value) {
			return int.Parse(value);
		}
	}
}
