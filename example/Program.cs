// The start: loads Level_1 and does the engine's part, taking the host's events from standard
// input, one a line, and printing after each what a player would see.
//   wait SECONDS    runs frames for that long
//   tap METHOD      clicks the button bound to that UIController method (Btn_LevelStart, _Btn_Attack, ...)
//   key KEY         presses a key for one frame (Return, U)
//   enter A B       moves A's collider into trigger B (enter Player StealthZone, enter Guard Range)
//   exit A B        moves it out again
using System;
using System.Globalization;
using UnityEngine;

static class Program
{
	static void Main()
	{
		Level.Load("Level_1");
		Console.WriteLine(Level.Current.Describe());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			Console.WriteLine("> " + line.Trim());
			string wrong = Host(words);
			if (wrong != null) Console.WriteLine("  " + wrong);
			Console.WriteLine(Level.Current != null ? Level.Current.Describe() : "  scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + " is loaded; it is not part of this example");
		}
	}

	// Does one line's event; returns what was wrong with it, or null.
	static string Host(string[] words)
	{
		Level level = Level.Current;
		float seconds;
		KeyCode key;
		if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
		{
			Engine.Run(seconds);
			return null;
		}
		if (level == null) return "there is no level to play";
		if (words[0] == "tap" && words.Length == 2)
		{
			if (!level.Buttons.ContainsKey(words[1])) return "no button is bound to " + words[1];
			return level.Tap(words[1]) ? null : "no " + words[1] + " button can be tapped now";
		}
		if (words[0] == "key" && words.Length == 2 && Enum.TryParse(words[1], out key))
		{
			Engine.Press(key);
			Engine.Step();
			return null;
		}
		if ((words[0] == "enter" || words[0] == "exit") && words.Length == 3)
		{
			Collider a = Find(level, words[1]), b = Find(level, words[2]);
			if (a == null || b == null) return "no object with a collider is named " + (a == null ? words[1] : words[2]);
			if (words[0] == "enter") Engine.Enter(a, b);
			else Engine.Exit(a, b);
			return null;
		}
		return "unknown line: wait SECONDS, tap METHOD, key KEY, enter A B or exit A B";
	}

	static Collider Find(Level level, string name)
	{
		GameObject o;
		return level.Objects.TryGetValue(name, out o) ? o.GetComponent<Collider>() : null;
	}
}
