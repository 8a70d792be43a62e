// The host's part: loads scene 0, then reads commands from standard input, one a line, runs the
// frames and prints what the GUI drew. Unity plays this part in the real game.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		// Scenes must be registered before the first Load, or Load finds no scene 0 and only
		// prints that the level couldn't be loaded.
		Scenes.Register();
		Engine.Load(0);
		string line;
		while ((line = Console.ReadLine()) != null)
			try
			{
				// Text after a '#' is dropped and runs of spaces collapse, so "  frames 10 # wait"
				// becomes ["frames", "10"]; only ArgumentException is caught, so a bad command
				// prints its message and the loop goes on, while any other exception ends the
				// program.
				Run(line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries));
			}
			catch (ArgumentException e)
			{
				Console.WriteLine(e.Message);
			}
	}

	static float Number(string text)
	{
		// Invariant culture keeps "0.5" meaning one half whatever the machine's locale.
		if (!float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
			throw new ArgumentException("not a number: " + text);
		return value;
	}

	static GameObject Named(string name)
	{
		return Engine.Objects.FirstOrDefault(g => g.name == name) ?? throw new ArgumentException("no object named " + name);
	}

	static string Join(string[] words, int from, int count) { return string.Join(" ", words.Skip(from).Take(count)); }

	/// <summary>
	/// Arrays print element by element, and a destroyed Unity object prints "null" because Object's
	/// == treats it as null.
	/// </summary>
	static string Show(object value)
	{
		if (value is Array array)
			return "[" + string.Join(", ", array.Cast<object>().Select(Show)) + "]";
		if (value is UnityEngine.Object obj)
			return obj == null ? "null" : obj.name;
		return value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	static void Run(string[] words)
	{
		if (words.Length == 0)
			return;
		int n = words.Length;
		string command = words[0], rest = Join(words, 1, n - 1);
		// The last three words are X Y Z and the words between the command and them form the name,
		// so "move Main Camera 0 2 0" moves "Main Camera"; below 5 words there is no name word
		// left.
		Vector3 Point() { return n < 5 ? throw new ArgumentException(command + " needs NAME X Y Z") : new Vector3(Number(words[n - 3]), Number(words[n - 2]), Number(words[n - 1])); }
		Transform Target() { return Named(Join(words, 1, n - 4)).transform; }
		switch (command)
		{
			case "scene": Engine.Load(rest); break;
			// The count is truncated, so "frames 2.7" runs 2 frames.
			case "frames": Engine.Frames((int)Number(rest)); break;
			case "press": Engine.Press(rest); break;
			case "release": Engine.Release(rest); break;
			case "axis": Engine.SetAxis(Join(words, 1, n - 2), Number(words[n - 1])); break;
			case "click":
				if (n != 3)
					throw new ArgumentException("click needs X Y");
				Engine.Click(Number(words[1]), Number(words[2]));
				break;
			case "move": Target().position = Point(); break;
			case "look": Target().LookAt(Point()); break;
			case "push":
				var body = Target().rigidbody ?? throw new ArgumentException("no rigidbody on " + Join(words, 1, n - 4));
				body.velocity = Point();
				break;
			case "send":
				// The shortest run of words that names an object, then the message and its text.
				int k = Enumerable.Range(1, n - 2).FirstOrDefault(i => Engine.Objects.Any(g => g.name == Join(words, 1, i)));
				// FirstOrDefault gives 0 when no prefix names an object. For "send Player
				// ApplyDamage 30", n is 4, i = 1 already matches "Player", so k is 1, the message
				// is ApplyDamage and its text is "30".
				if (k == 0)
					throw new ArgumentException("send needs NAME MESSAGE [TEXT] with a known NAME");
				Named(Join(words, 1, k)).SendMessage(words[k + 1], n > k + 2 ? Join(words, k + 2, n) : null);
				break;
			case "show": Engine.ScreenLines.ForEach(Console.WriteLine); break;
			case "inspect":
				Console.WriteLine(rest + " at " + Named(rest).transform.position);
				// Only fields declared by the script's own class are listed, so inherited ones
				// such as enabled are left out.
				foreach (var script in Engine.Scripts(Named(rest)))
					foreach (var field in script.GetType().GetFields().Where(f => f.DeclaringType == script.GetType()))
						Console.WriteLine(script.GetType().Name + "." + field.Name + " = " + Show(field.GetValue(script)));
				break;
			default: throw new ArgumentException("unknown command: " + command);
		}
	}
}
