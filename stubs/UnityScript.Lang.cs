// Stand-in for UnityScript.Lang (the UnityScript language runtime): the script Array, late-bound
// calls, parseInt and the string length extension, as far as src/ calls them.
using System;
using System.Collections;
using System.Reflection;
using Boo.Lang.Runtime;

namespace UnityScript.Lang
{
	public class Array : ArrayList
	{
		public Array()
		{
		}

		public Array(int length)
		{
			for (int i = 0; i < length; i++)
				base.Add(null);
		}

		public int length
		{
			get { return Count; }
		}

		public void Push(object value)
		{
			base.Add(value);
		}

		public System.Array ToBuiltin(Type type)
		{
			return ToArray(type);
		}
	}

	public static class UnityRuntimeServices
	{
		public abstract class ValueTypeChange
		{
			internal abstract void Propagate();
		}

		public class MemberValueTypeChange : ValueTypeChange
		{
			private readonly object target;
			private readonly string member;
			private readonly object value;

			public MemberValueTypeChange(object target, string member, object value)
			{
				this.target = target;
				this.member = member;
				this.value = value;
			}

			internal override void Propagate()
			{
				if (value != null && value.GetType().IsValueType)
					RuntimeServices.SetProperty(target, member, value);
			}
		}

		public static object Invoke(object target, string name, object[] args, Type scriptBase)
		{
			Type type = target as Type;
			object receiver = type == null ? target : null;
			BindingFlags flags = BindingFlags.Public | (type != null ? BindingFlags.Static : BindingFlags.Instance);
			if (type == null)
				type = target.GetType();
			MethodInfo optional = null;
			foreach (MethodInfo method in type.GetMethods(flags))
			{
				ParameterInfo[] parameters = method.GetParameters();
				if (method.Name != name || parameters.Length < args.Length || !Fits(parameters, args))
					continue;
				if (parameters.Length == args.Length)
					return method.Invoke(receiver, args);
				optional = optional ?? method;
			}
			ParameterInfo[] all = optional.GetParameters();
			object[] filled = new object[all.Length];
			for (int i = 0; i < all.Length; i++)
				filled[i] = i < args.Length ? args[i] : all[i].DefaultValue;
			return optional.Invoke(receiver, filled);
		}

		public static void PropagateValueTypeChanges(ValueTypeChange[] changes)
		{
			foreach (ValueTypeChange change in changes)
				change.Propagate();
		}

		private static bool Fits(ParameterInfo[] parameters, object[] args)
		{
			for (int i = 0; i < parameters.Length; i++)
			{
				if (i >= args.Length)
				{
					if (!parameters[i].IsOptional)
						return false;
				}
				else if (args[i] == null ? parameters[i].ParameterType.IsValueType : !parameters[i].ParameterType.IsInstanceOfType(args[i]))
					return false;
			}
			return true;
		}
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string value)
		{
			return int.Parse(value);
		}
	}

	public static class Extensions
	{
		public static int get_length(string value)
		{
			return value.Length;
		}
	}
}
