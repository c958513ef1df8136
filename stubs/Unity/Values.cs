// Stand-in for the Unity engine (not the engine): values, settings, time, log, random numbers
// and PlayerPrefs, with only the members that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace UnityEngine {

	public struct Vector2 {
		public float x;
		public float y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero {
			get { return new Vector2 (0, 0); }
		}

		public static Vector2 up {
			get { return new Vector2 (0, 1); }
		}

		public static Vector2 operator - (Vector2 a) {
			return new Vector2 (-a.x, -a.y);
		}

		public static float Distance (Vector2 a, Vector2 b) {
			return (float)Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero {
			get { return new Vector3 (0, 0, 0); }
		}
	}

	public struct Quaternion {
		public float x;
		public float y;
		public float z;
		public float w;

		public static Quaternion identity {
			get { return new Quaternion { w = 1 }; }
		}
	}

	public struct Matrix4x4 {
		public float m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23, m30, m31, m32, m33;

		// Translation, rotation and scale, in that order of application from the right.
		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s) {
			Matrix4x4 m = new Matrix4x4 ();
			m.m00 = (1 - 2 * (q.y * q.y + q.z * q.z)) * s.x;
			m.m01 = 2 * (q.x * q.y - q.z * q.w) * s.y;
			m.m02 = 2 * (q.x * q.z + q.y * q.w) * s.z;
			m.m10 = 2 * (q.x * q.y + q.z * q.w) * s.x;
			m.m11 = (1 - 2 * (q.x * q.x + q.z * q.z)) * s.y;
			m.m12 = 2 * (q.y * q.z - q.x * q.w) * s.z;
			m.m20 = 2 * (q.x * q.z - q.y * q.w) * s.x;
			m.m21 = 2 * (q.y * q.z + q.x * q.w) * s.y;
			m.m22 = (1 - 2 * (q.x * q.x + q.y * q.y)) * s.z;
			m.m03 = pos.x;
			m.m13 = pos.y;
			m.m23 = pos.z;
			m.m33 = 1;
			return m;
		}
	}

	public static class GUI {
		public static Matrix4x4 matrix;
	}

	// The stand-in device's screen.
	public static class Screen {
		/// <summary>
		/// Fixed sizes, while Unity reports the real display.
		/// </summary>
		public static int width = 640;
		public static int height = 960;
	}

	public static class Time {
		static Stopwatch clock = Stopwatch.StartNew ();

		public static float timeScale = 1;
		public static float deltaTime;
		public static float time;

		public static float realtimeSinceStartup {
			get { return (float)clock.Elapsed.TotalSeconds; }
		}
	}

	public static class Application {
		public static int targetFrameRate;

		/// <summary>
		/// Only sets a flag for the host, where Unity closes the player.
		/// </summary>
		public static void Quit () {
			Host.quitting = true;
		}

		/// <summary>
		/// Only logs the URL, where Unity opens it.
		/// </summary>
		public static void OpenURL (string url) {
			Debug.Log ("OpenURL " + url);
		}
	}

	public static class QualitySettings {
		public static int vSyncCount;
	}

	public static class SystemInfo {
		// The stand-in device is not an iPad; a test may set it.
		public static string deviceModel = "StandIn Phone";
	}

	public static class Debug {
		/// <summary>
		/// Also records the message in Host.log, which the tests search, beyond printing it as
		/// Unity does.
		/// </summary>
		public static void Log (object message) {
			Console.WriteLine (message);
			Host.log.Add (string.Empty + message);
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		// min inclusive, max exclusive
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	// Kept in a file, written at the end of the frame in which a value changed, so that saved data
	// survives a restart. A missing key, or one saved as another type, reads 0 or "".
	public static class PlayerPrefs {
		static Dictionary<string, object> values = new Dictionary<string, object> ();
		static string file;
		static bool changed;

		public static int GetInt (string key) {
			return values.TryGetValue (key, out object value) && value is int ? (int)value : 0;
		}

		public static float GetFloat (string key) {
			return values.TryGetValue (key, out object value) && value is float ? (float)value : 0;
		}

		public static string GetString (string key) {
			return values.TryGetValue (key, out object value) && value is string ? (string)value : string.Empty;
		}

		public static void SetInt (string key, int value) {
			set (key, value);
		}

		public static void SetFloat (string key, float value) {
			set (key, value);
		}

		public static void SetString (string key, string value) {
			set (key, value);
		}

		static void set (string key, object value) {
			values[key] = value;
			changed = true;
		}

		internal static void open (string path) {
			file = path;
			values.Clear ();
			changed = false;
			if (!File.Exists (path)) return;
			foreach (string line in File.ReadAllLines (path)) {
				string[] cols = line.Split ('\t');
				if (cols[0] == "i") values[cols[1]] = int.Parse (cols[2], CultureInfo.InvariantCulture);
				if (cols[0] == "f") values[cols[1]] = float.Parse (cols[2], CultureInfo.InvariantCulture);
				if (cols[0] == "s") values[cols[1]] = cols[2];
			}
		}

		internal static void save () {
			if (!changed) return;
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, object> pair in values) {
				string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				lines.Add (type + "\t" + pair.Key + "\t" + string.Format (CultureInfo.InvariantCulture, "{0}", pair.Value));
			}
			File.WriteAllLines (file, lines);
			changed = false;
		}
	}
}
