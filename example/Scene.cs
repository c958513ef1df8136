using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;

/// <summary>
/// The host's part, as the engine and the scene file would do it: builds the scene that the
/// scripts look up, runs the frames, turns a button's name into a tap, and tells what the screen
/// shows. The start and the tests build the scene here.
/// </summary>
public static class Scene {
	// 実時間で60フレーム/秒（テストは待たない）
	public static bool realTime;

	static Dictionary<FieldInfo, object> statics;

	/// <summary>
	/// A new play of the scene: the game's static fields back to their first values, as the
	/// engine's reload does, PlayerPrefs from that file, and the data table's address for
	/// ConnectionCode.
	/// </summary>
	public static void build (string url, string prefsPath) {
		Host.reset (prefsPath);
		reload ();

		GameObject system = new GameObject ("System");
		foreach (Type type in new Type[] { typeof(MainProcessCode), typeof(ConnectionCode), typeof(ResourceCode), typeof(MenuCode), typeof(LibCode), typeof(HiLowCode), typeof(GachaCode), typeof(ResultCode), typeof(InputCode), typeof(SoundCode) }) {
			add (system, type.Name, type);
		}
		add (system, "Main Camera", typeof(Camera));
		foreach (string name in new string[] { "AudioBGM", "AudioSE0", "AudioSE1", "AudioSE2", "AudioSE3" }) {
			add (system, name, typeof(AudioSource));
		}
		foreach (Type type in new Type[] { typeof(AdMobBannerCode), typeof(AdMobMediumRectangleCode), typeof(AdMobInterstitialCode), typeof(TTADCode), typeof(SimpleAndroidNotificationsCode), typeof(IgaworksAndroidInit), typeof(Sap2Tcp2Share), typeof(FirebaseAnalyticsCode), typeof(AdfurikunCode), typeof(AdfurikunMovieRewardUtility), typeof(AdfurikunMovieNativeAdViewUtility), typeof(AdfurikunMovieInterstitialUtility) }) {
			add (null, type.Name, type);
		}
		add (null, "DebugText2", typeof(TextMesh));

		inspect (GameObject.Find ("System/MainProcessCode").GetComponent (typeof(MainProcessCode)));
		inspect (GameObject.Find ("System/SoundCode").GetComponent (typeof(SoundCode)));
		((ConnectionCode)GameObject.Find ("System/ConnectionCode").GetComponent (typeof(ConnectionCode))).url_data_table = url;
	}

	static void add (GameObject parent, string name, Type type) {
		GameObject obj = new GameObject (name);
		obj.transform.parent = parent == null ? null : parent.transform;
		obj.AddComponent (type);
	}

	// The inspector's settings: blank named art and sounds, and the empty prefabs.
	static void inspect (Component component) {
		foreach (FieldInfo field in component.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public)) {
			if (field.FieldType == typeof(Sprite)) {
				field.SetValue (component, new Sprite (field.Name));
			} else if (field.FieldType == typeof(GameObject)) {
				field.SetValue (component, Resources.Load ("Prefabs/" + field.Name));
			} else if (field.GetValue (component) is Array array) {
				for (int i = 0; i < array.Length; i++) {
					array.SetValue (Activator.CreateInstance (field.FieldType.GetElementType (), field.Name + "[" + i + "]"), i);
				}
			}
		}
	}

	static void reload () {
		if (statics == null) {
			statics = new Dictionary<FieldInfo, object> ();
			foreach (Type type in typeof(MainProcessCode).Assembly.GetTypes ()) {
				foreach (FieldInfo field in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
					if (!field.IsLiteral && !field.IsInitOnly) statics[field] = copy (field.GetValue (null));
				}
			}
		}
		foreach (KeyValuePair<FieldInfo, object> pair in statics) pair.Key.SetValue (null, copy (pair.Value));
	}

	static object copy (object value) {
		return value is Array ? ((Array)value).Clone () : value;
	}

	/// <summary>
	/// Runs that many seconds of frames, or until the game quits.
	/// </summary>
	public static void run (float seconds) {
		DateTime next = DateTime.UtcNow;
		for (int i = 0; i < Math.Round (seconds * 60) && !Host.quitting; i++) {
			Host.frame ();
			next = next.AddSeconds (1 / 60.0);
			if (realTime && next > DateTime.UtcNow) Thread.Sleep (next - DateTime.UtcNow);
		}
	}

	/// <summary>
	/// A touch that begins on the named object in one frame and ends there in the next; with no
	/// name, on empty space.
	/// </summary>
	public static void tap (string name) {
		Vector2 point = place (name);
		Host.frame (new Touch { phase = TouchPhase.Began, position = point });
		Host.frame (new Touch { phase = TouchPhase.Ended, position = point });
	}

	/// <summary>
	/// The screen point of the named button. The screen shown last is searched first; an object
	/// that it holds only inactive is not hit. A name that the scene does not hold yet is a button
	/// of that screen's prefab that no script looked up, and is made here.
	/// </summary>
	public static Vector2 place (string name) {
		Camera camera = GameObject.Find ("System/Main Camera").GetComponent<Camera> ();
		Transform target = name == null ? null : find (name);
		if (target == null || !target.gameObject.activeInHierarchy) {
			return Vector2.zero;
		}
		if (target.GetComponent<Collider2D> () == null) target.gameObject.AddComponent (typeof(Collider2D));
		return camera.WorldToScreenPoint (target.position);
	}

	static Transform find (string name) {
		List<GameObject> screens = GameObject.roots.FindAll (obj => obj.prefab && obj.activeSelf);
		screens.Sort ((a, b) => b.shown - a.shown);
		foreach (GameObject screen in screens) {
			GameObject found = Host.all (screen.transform).Find (obj => obj.name == name);
			if (found != null) return found.transform;
		}
		GameObject obj = GameObject.Find (name);
		if (obj != null) return obj.transform;
		return screens.Count == 0 ? null : screens[0].transform.FindChild (name);
	}

	/// <summary>
	/// What the screen shows: each active text (path and text), sprite (path and sprite name),
	/// animation (path and the clip last played), each other active button, and each other
	/// active part inside a screen that holds nothing below it (a mark), and each active screen
	/// that holds nothing (an overlay).
	/// </summary>
	public static string screen () {
		StringBuilder lines = new StringBuilder ();
		foreach (GameObject obj in Host.all ()) {
			if (!obj.activeInHierarchy) continue;
			int count = lines.Length;
			foreach (Component component in obj.components) {
				if (component is TextMesh && ((TextMesh)component).text != string.Empty) lines.Append ("text   " + path (obj) + " = " + ((TextMesh)component).text.Replace ("\n", "\\n") + "\n");
				if (component is UnityEngine.UI.Text) lines.Append ("text   " + path (obj) + " = " + ((UnityEngine.UI.Text)component).text.Replace ("\n", "\\n") + "\n");
				if (component is SpriteRenderer) lines.Append ("sprite " + path (obj) + " = " + ((SpriteRenderer)component).sprite + "\n");
				if (component is Animation && ((Animation)component).played != null) lines.Append ("anim   " + path (obj) + " = " + ((Animation)component).played + "\n");
			}
			if (lines.Length == count && obj.prefab && (obj.name.StartsWith ("INPUT_BUTTON_") || obj.transform.children.Count == 0 && (obj.transform.parent == null || obj.transform.parent.parent != null))) lines.Append ("shown  " + path (obj) + "\n");
		}
		return lines.ToString ();
	}

	static string path (GameObject obj) {
		return obj.transform.parent == null ? obj.name : path (obj.transform.parent.gameObject) + "/" + obj.name;
	}
}
