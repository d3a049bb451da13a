// The host: starts the game at its loading scene and plays the commands on standard input.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program
{
	public static void Main ()
	{
		EngineHost.Output = Print;
		Device.Start ();
		Flush ();
		string line;
		while (!EngineHost.QuitRequested && (line = Console.ReadLine ()) != null) {
			Device.Do (line);
			Flush ();
		}
	}

	static List<string> lines = new List<string> ();
	static Dictionary<string, int> counts = new Dictionary<string, int> ();

	static void Print (string line)
	{
		if (!counts.ContainsKey (line)) {
			lines.Add (line);
			counts [line] = 0;
		}
		counts [line]++;
	}

	// What one command logged, each line once, with how often a script logged it frame after frame.
	static void Flush ()
	{
		foreach (string line in lines)
			Console.WriteLine (counts [line] > 1 ? line + "  (x" + counts [line] + ")" : line);
		lines.Clear ();
		counts.Clear ();
	}
}
