// Stand-in for the Unity engine (UnityEngine): GUI, input, animation, player prefs, levels, URLs and
// web posts, with only the members that the game's scripts call. The GUI draws nothing: each call is
// recorded as a line of the screen for the host to print.
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity, this stub's GetAxis gives 0 for an axis name that was never set, where Unity
	/// throws an ArgumentException for an axis that is not set up.
	/// </summary>
	public enum ScaleMode { StretchToFill }

	public enum WrapMode { Once }

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public int width, height;

		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class GUISkin : Object
	{
	}

	public static class GUI
	{
		public static GUISkin skin;

		public static void Box(Rect position, string text) { Engine.Draw("Box", position, text); }

		public static void Label(Rect position, string text) { Engine.Draw("Label", position, text); }

		public static void Label(Rect position, Texture image) { Engine.Draw("Label", position, image?.name); }

		public static void DrawTexture(Rect position, Texture image) { Engine.Draw("DrawTexture", position, image?.name); }

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { DrawTexture(position, image); }

		// True when the host's pending click is inside the button.
		public static bool Button(Rect position, string text)
		{
			Engine.Draw("Button", position, text);
			return Engine.click.HasValue && position.Contains(Engine.click.Value.x, Engine.click.Value.y);
		}

		public static bool Button(Rect position, string text, string style) { return Button(position, text); }
	}

	public static class Input
	{
		internal static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKeyDown(string name) { return down.Contains(name); }
		public static bool GetKeyUp(string name) { return up.Contains(name); }
		public static bool GetButton(string name) { return held.Contains(name); }
		public static bool GetButtonDown(string name) { return down.Contains(name); }
		public static float GetAxis(string name) { return axes.TryGetValue(name, out float value) ? value : 0; }
	}

	public class AnimationState
	{
		public WrapMode wrapMode;
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;

		/// <summary>
		/// Asking for a state by a name that has no clip makes and keeps a new state here, where
		/// Unity's indexer gives null.
		/// </summary>
		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name))
					states[name] = new AnimationState();
				return states[name];
			}
		}

		public void Play(string name) { playing = name; }
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) { return ints.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Application
	{
		public static void LoadLevel(int index) { LoadLevel(index.ToString()); }

		// The level is loaded at the end of the frame.
		public static void LoadLevel(string name)
		{
			if (Engine.HasScene(name))
				Engine.pendingLevel = name;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
			Engine.OpenedUrl = url;
		}
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
	}

	// Posts the form when made; the coroutine that yields it goes on in the next frame.
	public class WWW
	{
		public string text, error;

		/// <summary>
		/// The post runs to the end inside the constructor, blocking for up to ten seconds. Unity's
		/// WWW sends in the background and fills text or error later.
		/// </summary>
		public WWW(string url, WWWForm form)
		{
			try
			{
				using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
				{
					var response = client.PostAsync(url, new FormUrlEncodedContent(form.fields)).GetAwaiter().GetResult();
					if (response.IsSuccessStatusCode)
						text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
					else
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.InnerException?.Message ?? e.Message;
			}
		}
	}
}
