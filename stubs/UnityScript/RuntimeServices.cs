// Stand-in for the UnityScript/Boo runtime helpers (Boo.Lang.Runtime.RuntimeServices and
// UnityScript.Lang.UnityRuntimeServices) that the converted scripts call: members by name through
// reflection, with only the members that the scripts call.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object Coerce(object value, Type toType) { return Engine.Convert(value, toType); }
	}
}

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		// A public field or property.
		public static object GetProperty(object target, string name)
		{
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
