using System;
using System.Globalization;
using UnityEngine;

// The example host: builds the six levels and plays them from commands typed on standard input,
// one frame or more a command, until the input ends or the game quits.
public static class Program
{
	public static void Main()
	{
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Command(line);
	}

	public static void Start()
	{
		Levels.Register();
		Engine.Launch();
	}

	public static void Command(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		switch (words[0])
		{
		case "click":
			Vector2 at = Point(words, 1);
			Frame(TouchPhase.Began, at);
			Frame(TouchPhase.Ended, at);
			break;
		case "swipe":
			Vector2 from = Point(words, 1);
			Frame(TouchPhase.Began, from);
			for (int i = 3; i + 1 < words.Length; i += 2)
			{
				Vector2 to = Point(words, i);
				for (int step = 1; step <= 3; step++)
					Frame(TouchPhase.Moved, new Vector2(from.x + (to.x - from.x) * step / 3, from.y + (to.y - from.y) * step / 3));
				from = to;
			}
			Frame(TouchPhase.Ended, from);
			break;
		case "key":
			Input.Key(KeyCode.Escape);
			Engine.Frame(false);
			break;
		case "type":
			Input.Type(line.Trim().Substring(5));
			Engine.Frame(false);
			break;
		case "wait":
			int frames = Math.Max(1, (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Time.fixedDeltaTime));
			for (int i = 0; i < frames && !Engine.quit; i++)
				Engine.Frame(true);
			break;
		case "pause":
			Engine.Pause();
			Engine.Frame(false);
			break;
		case "screen":
			Engine.Frame(false);
			Console.WriteLine("--- screen\n" + Engine.Shown() + "\n---");
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
		}
	}

	// A screen pixel counted from the top left, as GUI rects are, turned to input's bottom left.
	static Vector2 Point(string[] words, int index)
	{
		return new Vector2(float.Parse(words[index], CultureInfo.InvariantCulture), Screen.height - float.Parse(words[index + 1], CultureInfo.InvariantCulture));
	}

	static void Frame(TouchPhase phase, Vector2 at)
	{
		Input.Finger(phase, at);
		Engine.Frame(false);
	}
}
