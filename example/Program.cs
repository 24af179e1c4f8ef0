// The example host: registers the game's scenes, loads scene 0 and runs frames from commands typed
// on standard input. Each input command applies to the next frame and runs it (touch: N frames).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Parses with the invariant culture, so "0.5" reads as one half whatever the machine's locale.
	/// </summary>
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public static void Main()
	{
		Scenes.Register();
		Host.Load(0);
		string line;
		// Stops when a script calls Application.Quit, which sets QuitRequested, or when input
		// ends.
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			// A null separator splits on any whitespace; a blank line gives no words and is
			// skipped.
			var a = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0) continue;
			try
			{
				switch (a[0])
				{
					case "frames": Host.Frames(int.Parse(a[1])); break;
					case "click": Host.Click(F(a[1]), F(a[2])); Host.Frames(1); break;
					case "touch":
						// The optional fourth word sets both how long the touch is held and how
						// many frames run, so "touch 100 200 5" holds it through all five frames.
						int n = a.Length > 3 ? int.Parse(a[3]) : 1;
						Host.Touch(F(a[1]), F(a[2]), n); Host.Frames(n); break;
					case "key": Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), a[1], true)); Host.Frames(1); break;
					case "look": Host.Look(F(a[1]), F(a[2])); Host.Frames(1); break;
					case "show": foreach (var call in Host.Drawn.Where(c => c.Kind != "Color")) Console.WriteLine(call); break;
					case "objects":
						foreach (var go in Host.Objects()) Console.WriteLine(go.name + " [" + go.tag + "] " + go.transform.position);
						break;
					case "prefs": foreach (var p in PlayerPrefs.All()) Console.WriteLine(p.Key + " = " + p.Value); break;
					case "scene": Host.Load(int.Parse(a[1])); break;
					case "quit": return;
					default: Console.WriteLine("commands: frames N | click X Y | touch X Y [N] | key NAME | look DX DY | show | objects | prefs | scene N | quit"); break;
				}
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				// A missing word, a number that doesn't parse or an unknown key name lands here;
				// the line is echoed back and reading goes on.
				Console.WriteLine("? " + line);
			}
		}
	}
}
