// Stand-in for the Boo language runtime, not the library: a small working replacement for the members
// of Boo.Lang.Runtime.RuntimeServices that the scripts converted from UnityScript call.
using System;

namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		// Numbers are compared and multiplied as numbers; other operands go through their own type's
		// operator method of that name, as Vector3 times a float.
		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs) {
			if (IsNumber(lhs) && IsNumber(rhs)) {
				double a = Convert.ToDouble(lhs), b = Convert.ToDouble(rhs);
				switch (operatorName) {
					case "op_GreaterThan": return a > b;
					case "op_LessThan": return a < b;
					case "op_Multiply":
						if (lhs is int && rhs is int)
							return (int)lhs * (int)rhs;
						return lhs is double || rhs is double ? (object)(a * b) : (float)(a * b);
				}
			}
			Type[] types = { lhs.GetType(), rhs.GetType() };
			var method = types[0].GetMethod(operatorName, types) ?? types[1].GetMethod(operatorName, types);
			if (method == null)
				throw new MissingMethodException(types[0].Name, operatorName);
			return method.Invoke(null, new[] { lhs, rhs });
		}

		static bool IsNumber(object value) {
			TypeCode code = Convert.GetTypeCode(value);
			return code >= TypeCode.SByte && code <= TypeCode.Decimal;
		}

		public static bool ToBool(object value) {
			if (value is bool)
				return (bool)value;
			return IsNumber(value) ? Convert.ToDouble(value) != 0 : value != null;
		}

		public static float UnboxSingle(object value) {
			return Convert.ToSingle(value);
		}

		public static int UnboxInt32(object value) {
			return Convert.ToInt32(value);
		}

		public static string op_Addition(string lhs, object rhs) {
			return lhs + rhs;
		}

		public static object Coerce(object value, Type toType) {
			return value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
		}
	}
}
