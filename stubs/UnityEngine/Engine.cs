// Stand-in for the Unity engine (UnityEngine): the host's side. Engine registers and loads scenes,
// makes prefabs, runs frames, presses keys, clicks and reads the screen; the rest is its inner work
// (messages by name, coroutines, destroy and level loading at the end of the frame).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static string pendingLevel;
		internal static (float x, float y)? click;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static int frame;

		// What the GUI drew in the last frame, a line a call.
		public static readonly List<string> ScreenLines = new List<string>();
		public static string OpenedUrl;

		internal static void Join(GameObject gameObject)
		{
			gameObject.inScene = true;
			scene.Add(gameObject);
		}

		internal static bool HasScene(string name)
		{
			if (!scenes.ContainsKey(name))
				Console.WriteLine("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			return scenes.ContainsKey(name);
		}

		public static void AddScene(object key, Action build) { scenes[key.ToString()] = build; }

		// Builds the scene registered under the key in place of the current one.
		public static void Load(object key)
		{
			string name = key.ToString();
			if (!HasScene(name))
				return;
			foreach (var gameObject in scene.ToArray())
				Destroyed(gameObject);
			coroutines.Clear();
			Physics.Reset();
			scenes[name]();
		}

		// Takes the object and its children out of the scene: they neither run, nor are found, nor collide.
		public static GameObject Prefab(GameObject gameObject)
		{
			gameObject.inScene = false;
			scene.Remove(gameObject);
			foreach (Transform child in gameObject.transform)
				Prefab(child.gameObject);
			return gameObject;
		}

		// The scene's objects, inactive ones too.
		public static IEnumerable<GameObject> Objects { get { return scene.Where(g => !g.destroyed); } }

		public static IEnumerable<MonoBehaviour> Scripts(GameObject gameObject) { return gameObject.components.OfType<MonoBehaviour>(); }

		public static void Reset()
		{
			frame = 0;
			Time.time = 0;
			Input.held.Clear();
			Input.axes.Clear();
			PlayerPrefs.ints.Clear();
			Screen.lockCursor = false;
		}

		public static void Press(string name)
		{
			Input.held.Add(name);
			Input.down.Add(name);
		}

		public static void Release(string name)
		{
			Input.held.Remove(name);
			Input.up.Add(name);
		}

		public static void SetAxis(string name, float value) { Input.axes[name] = value; }

		// A screen point, top-left origin, that the next frame's buttons see.
		public static void Click(float x, float y) { click = (x, y); }

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++)
				Frame();
		}

		public static void Frame()
		{
			Each("FixedUpdate");
			Physics.Step();
			Each("Update");
			foreach (var coroutine in coroutines.ToArray())
			{
				var owner = coroutine.owner;
				if (owner == null || !owner.gameObject.Live)
					coroutines.Remove(coroutine);
				else if (frame > coroutine.frame && Time.time + 1e-4f >= coroutine.at && !Resume(coroutine))
					coroutines.Remove(coroutine);
			}
			ScreenLines.Clear();
			Each("OnGUI");
			click = null;
			foreach (var obj in pendingDestroy.ToArray())
				if (obj is GameObject gameObject)
				{
					gameObject.transform.parent = null;
					Destroyed(gameObject);
				}
				else if (obj is Component component)
				{
					component.destroyed = true;
					component.gameObject.components.Remove(component);
				}
			pendingDestroy.Clear();
			if (pendingLevel != null)
				Load(pendingLevel);
			pendingLevel = null;
			frame++;
			Time.time = frame * Time.deltaTime;
			Input.down.Clear();
			Input.up.Clear();
		}

		// Marks the object and its children destroyed and takes them out of the scene.
		static void Destroyed(GameObject gameObject)
		{
			gameObject.destroyed = true;
			gameObject.components.ForEach(c => c.destroyed = true);
			scene.Remove(gameObject);
			foreach (Transform child in gameObject.transform)
				Destroyed(child.gameObject);
		}

		// Calls the message on every enabled script of the active objects, in creation order, Start first.
		static void Each(string message)
		{
			foreach (var script in scene.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()))
			{
				if (!script.gameObject.Live || !script.enabled || script.destroyed)
					continue;
				if (!script.started)
				{
					script.started = true;
					Call(script, Message(script.GetType(), "Start"), null);
				}
				Call(script, Message(script.GetType(), message), null);
			}
		}

		internal static void Draw(string kind, Rect position, string text) { ScreenLines.Add(kind + " " + position + " " + text); }

		internal static MethodInfo Message(Type type, string name)
		{
			if (!messages.TryGetValue((type, name), out MethodInfo method))
				messages[(type, name)] = method = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
					.FirstOrDefault(m => m.Name == name && m.DeclaringType.Assembly != typeof(Engine).Assembly);
			return method;
		}

		// An exception thrown by a script is printed and the frame goes on.
		internal static object Call(object target, MethodInfo method, object[] arguments)
		{
			if (method == null)
				return null;
			try
			{
				return method.Invoke(target, arguments);
			}
			catch (TargetInvocationException e)
			{
				Exception inner = e;
				while (inner is TargetInvocationException && inner.InnerException != null)
					inner = inner.InnerException;
				Log(inner, method.DeclaringType.Name + "." + method.Name);
				return null;
			}
		}

		static void Log(Exception e, string where) { Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + " (" + where + ")"); }

		// Runs the coroutine to its next yield; false once it has ended.
		internal static bool Resume(Coroutine coroutine)
		{
			try
			{
				if (!coroutine.body.MoveNext())
					return false;
			}
			catch (Exception e)
			{
				Log(e, coroutine.owner.GetType().Name + " coroutine");
				return false;
			}
			coroutine.frame = frame;
			coroutine.at = Time.time + (coroutine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
			return true;
		}

		// Numbers and bools are converted; anything else is cast.
		internal static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value))
				return value;
			if (value is IConvertible && type.IsPrimitive)
				return System.Convert.ChangeType(value, type);
			throw new InvalidCastException("Cannot cast " + value.GetType().Name + " to " + type.Name);
		}

		internal static Type ComponentType(string name)
		{
			return AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
				.First(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
		}

		// Copies the public fields; a reference into the copied hierarchy points into the copy.
		internal static void CopyFields(object source, object copy, Dictionary<object, object> map)
		{
			foreach (var field in source.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				object value = field.GetValue(source);
				if (value is Array array)
				{
					array = (Array)array.Clone();
					for (int i = 0; i < array.Length; i++)
						if (array.GetValue(i) is Object element && map.TryGetValue(element, out object mapped))
							array.SetValue(mapped, i);
					value = array;
				}
				else if (value != null && map.TryGetValue(value, out object mapped))
					value = mapped;
				field.SetValue(copy, value);
			}
		}
	}
}
