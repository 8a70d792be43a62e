// Stand-in for the UnityScript/Boo runtime helpers (Boo.Lang.Runtime.RuntimeServices and
// UnityScript.Lang.UnityRuntimeServices) that the converted scripts call: members by name through
// reflection, with only the members that the scripts call.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object Coerce(object value, Type toType) { return Engine.Convert(value, toType); }

		static bool IsNumber(object value) { return value != null && Type.GetTypeCode(value.GetType()) >= TypeCode.SByte && Type.GetTypeCode(value.GetType()) <= TypeCode.Decimal; }

		// Numbers by value; a destroyed object equals null.
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if ((lhs == null || lhs is UnityEngine.Object) && (rhs == null || rhs is UnityEngine.Object))
				return (UnityEngine.Object)lhs == (UnityEngine.Object)rhs;
			if (IsNumber(lhs) && IsNumber(rhs))
				return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			return Equals(lhs, rhs);
		}

		public static string op_Addition(object lhs, string rhs) { return Convert.ToString(lhs, CultureInfo.InvariantCulture) + rhs; }

		public static int UnboxInt32(object value) { return Convert.ToInt32(value); }

		public static bool ToBool(object value) { return Convert.ToBoolean(value); }

		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			double left = Convert.ToDouble(lhs), right = Convert.ToDouble(rhs);
			if (operatorName == "op_LessThan")
				return left < right;
			double result = operatorName == "op_Addition" ? left + right : operatorName == "op_Multiply" ? left * right : throw new MissingMethodException(operatorName);
			return lhs is int && rhs is int ? (object)(int)result : result;
		}

		static Array Member(object target, string name) { return (Array)UnityScript.Lang.UnityRuntimeServices.GetProperty(target, name); }

		public static object GetSlice(object target, string name, object[] args) { return Member(target, name).GetValue(Convert.ToInt32(args[0])); }

		public static void SetSlice(object target, string name, object[] args)
		{
			Array array = Member(target, name);
			array.SetValue(Coerce(args[1], array.GetType().GetElementType()), Convert.ToInt32(args[0]));
		}

		public static void SetProperty(object target, string name, object value)
		{
			var field = target.GetType().GetField(name);
			if (field != null)
				field.SetValue(target, Coerce(value, field.FieldType));
			else
			{
				var property = target.GetType().GetProperty(name) ?? throw new MissingMemberException(target.GetType().Name, name);
				property.SetValue(target, Coerce(value, property.PropertyType));
			}
		}
	}
}

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		// A public field or property, or the length of an array.
		public static object GetProperty(object target, string name)
		{
			if (target is Array array && name == "length")
				return array.Length;
			var field = target.GetType().GetField(name);
			if (field != null)
				return field.GetValue(target);
			var property = target.GetType().GetProperty(name) ?? throw new MissingMemberException(target.GetType().Name, name);
			return property.GetValue(target);
		}

		// A public method by name and argument count; a script's IEnumerator is started as its coroutine.
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			var method = target.GetType().GetMethods().First(m => m.Name == name && m.GetParameters().Length == args.Length);
			var parameters = method.GetParameters();
			object result = method.Invoke(target, args.Select((a, i) => Engine.Convert(a, parameters[i].ParameterType)).ToArray());
			return result is IEnumerator routine && target is MonoBehaviour script ? script.StartCoroutine(routine) : result;
		}
	}
}
