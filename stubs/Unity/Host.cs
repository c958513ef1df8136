// Stand-in for the Unity engine (not the engine): the player loop that the host (the start and
// the tests) drives: Awake and Start, then each frame the touches, Update, coroutines and
// Invokes, LateUpdate, with Time.deltaTime 1/60 s; and the pause. An exception from a script is
// printed and the frame goes on, as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		internal const BindingFlags FLAGS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DoNotWrapExceptions;

		internal class Call {
			public MonoBehaviour target;
			public string method;
			public float time;
		}

		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		internal static List<IEnumerator> coroutines = new List<IEnumerator> ();
		internal static List<Call> invokes = new List<Call> ();
		internal static Touch[] touches = new Touch[0];

		public static bool quitting;
		// Every Debug.Log line since the scene was built.
		public static List<string> log = new List<string> ();

		// A new scene, with PlayerPrefs read from that file.
		public static void reset (string prefsPath) {
			GameObject.roots.Clear ();
			GameObject.serial = 0;
			behaviours.Clear ();
			coroutines.Clear ();
			invokes.Clear ();
			touches = new Touch[0];
			log.Clear ();
			quitting = false;
			Time.time = 0;
			SystemInfo.deviceModel = "StandIn Phone";
			PlayerPrefs.open (prefsPath);
		}

		public static void frame (params Touch[] frameTouches) {
			touches = frameTouches;
			Time.deltaTime = 1 / 60f;
			foreach (MonoBehaviour b in live ()) {
				if (!b.awoken) { b.awoken = true; call (b, "Awake"); }
			}
			foreach (MonoBehaviour b in live ()) {
				if (!b.started) { b.started = true; call (b, "Start"); }
			}
			foreach (MonoBehaviour b in live ()) call (b, "Update");
			foreach (IEnumerator routine in coroutines.ToArray ()) {
				if (!(routine.Current is WWW && !((WWW)routine.Current).isDone)) step (routine);
			}
			foreach (Call due in invokes.ToArray ()) {
				if (due.time > Time.time) continue;
				invokes.Remove (due);
				if (due.target) call (due.target, due.method);
			}
			foreach (MonoBehaviour b in live ()) call (b, "LateUpdate");
			Time.time += Time.deltaTime;
			PlayerPrefs.save ();
		}

		public static void pause (bool pauseStatus) {
			foreach (MonoBehaviour b in live ()) call (b, "OnApplicationPause", pauseStatus);
			PlayerPrefs.save ();
		}

		// Every object of the scene, or of the tree below root, parents first.
		public static List<GameObject> all (Transform root = null) {
			List<GameObject> found = new List<GameObject> ();
			if (root != null) add (found, root);
			else foreach (GameObject obj in GameObject.roots.ToArray ()) add (found, obj.transform);
			return found;
		}

		static void add (List<GameObject> found, Transform t) {
			found.Add (t.gameObject);
			foreach (Transform child in t.children) add (found, child);
		}

		static List<MonoBehaviour> live () {
			return behaviours.FindAll (b => b.gameObject && b.gameObject.activeInHierarchy);
		}

		internal static void step (IEnumerator routine) {
			try {
				if (!routine.MoveNext ()) coroutines.Remove (routine);
			} catch (Exception e) {
				coroutines.Remove (routine);
				Debug.Log (e);
			}
		}

		static void call (MonoBehaviour b, string name, params object[] args) {
			MethodInfo method = b.GetType ().GetMethod (name, FLAGS);
			if (method == null) return;
			try {
				method.Invoke (b, FLAGS, null, args.Length == method.GetParameters ().Length ? args : null, null);
			} catch (Exception e) {
				Debug.Log (e);
			}
		}
	}
}
