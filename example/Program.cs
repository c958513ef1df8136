using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: builds the scene with the data table's address from the first argument, runs the
/// launch, then reads commands from standard input; after each it runs a second of frames and
/// prints what the screen shows. Saved data is kept in PlayerPrefs.txt in the current folder.
/// </summary>
public static class Program {
	public static void Main (string[] args) {
		Scene.realTime = true;
		Scene.build (args.Length > 0 ? args[0] : string.Empty, "PlayerPrefs.txt");
		Scene.run (2);
		Console.Write ("--- screen ---\n" + Scene.screen ());

		string line;
		while (!Host.quitting && (line = Console.ReadLine ()) != null) {
			string[] words = line.Trim ().Split (' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			if (words[0] == "quit") break;
			if (words[0] == "tap") {
				Scene.tap (words.Length > 1 ? words[1] : null);
			} else if (words[0] == "wait" && words.Length > 1 && float.TryParse (words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
				Scene.run (seconds);
			} else if (words[0] == "pause" || words[0] == "resume") {
				Host.pause (words[0] == "pause");
			} else {
				Console.WriteLine ("commands: tap NAME, tap, wait SECONDS, pause, resume, quit");
				continue;
			}
			Scene.run (1);
			Console.Write ("--- screen ---\n" + Scene.screen ());
		}
	}
}
