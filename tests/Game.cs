using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game's static state is shared, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the start's scene, built by Scene as the start builds it, with the shipped data table
/// and a new saved-data file; frames are stepped without waiting.
/// </summary>
static class Game {
	public static readonly string TABLE = new Uri (Path.Combine (AppContext.BaseDirectory, "datatable.txt")).AbsoluteUri;

	static string prefs;

	public static MainProcessCode main {
		get { return MenuCode.mainProcessCode; }
	}

	/// <summary>A launch: the first with a new saved-data file, else a restart on the same one.</summary>
	public static void start (bool restart = false, string url = null, Action beforeAwake = null) {
		if (!restart) {
			prefs = Path.Combine (Path.GetTempPath (), "prefs-" + Guid.NewGuid () + ".txt");
		}
		Scene.build (url ?? TABLE, prefs);
		if (beforeAwake != null) beforeAwake ();
		Scene.run (2);
	}

	/// <summary>A first launch to the menu, the login bonus popup closed.</summary>
	public static void menu () {
		start ();
		tap ("INPUT_BUTTON_OK");
	}

	public static void tap (string name) {
		Scene.tap (name);
		Scene.run (1);
	}

	public static GameObject find (GameObject screen, string path) {
		return screen.transform.FindChild (path).gameObject;
	}

	public static string played (GameObject screen, string path) {
		return ((Animation)find (screen, path).GetComponent (typeof(Animation))).played;
	}

	public static string text (GameObject screen, string path) {
		return ((TextMesh)find (screen, path).GetComponent (typeof(TextMesh))).text;
	}

	public static string sprite (GameObject screen, string path) {
		return ((SpriteRenderer)find (screen, path).GetComponent (typeof(SpriteRenderer))).sprite.name;
	}

	public static string saved () {
		return File.ReadAllText (prefs);
	}
}
