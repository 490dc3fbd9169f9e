// Stand-in for Boo.Lang.Runtime (the Boo language runtime that UnityScript compiles against): only
// the members of RuntimeServices that src/ calls, with Boo's semantics.
using System;
using System.Collections;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static int NormalizeArrayIndex(System.Array target, int index)
		{
			return Index(target, index);
		}

		public static bool ToBool(object value)
		{
			if (value == null)
				return false;
			if (value is bool)
				return (bool)value;
			if (IsNumber(value))
				return Convert.ToDouble(value) != 0;
			return true;
		}

		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (IsNumber(lhs) && IsNumber(rhs))
				return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			return object.Equals(lhs, rhs);
		}

		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			if (operatorName == "op_Addition" && (lhs is string || rhs is string))
				return string.Concat(lhs, rhs);
			double a = Convert.ToDouble(lhs);
			double b = Convert.ToDouble(rhs);
			bool integral = IsIntegral(lhs) && IsIntegral(rhs);
			double result;
			switch (operatorName)
			{
				case "op_Addition": result = a + b; break;
				case "op_Subtraction": result = a - b; break;
				case "op_Division": result = integral ? Math.Truncate(a / b) : a / b; break;
				case "op_LessThan": return a < b;
				case "op_GreaterThan": return a > b;
				// Only these five operators are handled here; any other throws
				// NotSupportedException, where Boo's runtime would resolve it.
				default: throw new NotSupportedException(operatorName);
			}
			if (integral)
				return (int)result;
			if (lhs is double || rhs is double)
				return result;
			return (float)result;
		}

		public static object GetSlice(object target, string name, object[] args)
		{
			IList list = (IList)target;
			return list[Index(list, args[0])];
		}

		public static object SetSlice(object target, string name, object[] args)
		{
			IList list = (IList)target;
			object value = args[args.Length - 1];
			list[Index(list, args[0])] = value;
			return value;
		}

		public static object GetProperty(object target, string name)
		{
			return target.GetType().GetProperty(name).GetValue(target);
		}

		public static object SetProperty(object target, string name, object value)
		{
			target.GetType().GetProperty(name).SetValue(target, value);
			return value;
		}

		public static int UnboxInt32(object value)
		{
			return Convert.ToInt32(value);
		}

		public static float UnboxSingle(object value)
		{
			return Convert.ToSingle(value);
		}

		private static int Index(IList list, object index)
		{
			int i = Convert.ToInt32(index);
			return i < 0 ? i + list.Count : i;
		}

		private static bool IsIntegral(object value)
		{
			return value is int || value is long || value is short || value is byte || value is sbyte || value is ushort || value is uint;
		}

		private static bool IsNumber(object value)
		{
			return IsIntegral(value) || value is float || value is double || value is decimal;
		}
	}
}
