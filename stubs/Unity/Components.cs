// Stand-in for the Unity engine (not the engine): the components and assets that the game's
// scripts use, a plain orthographic camera, and WWW, with only the members that they call.
// Nothing is drawn or heard: the start prints what the components hold.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine {

	public class TextMesh : Component {
		public string text = string.Empty;
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	// Art is a blank placeholder with a name.
	public class Sprite : Object {
		public Sprite (string name) {
			this.name = name;
		}
	}

	// Sound is a blank placeholder with a name.
	public class AudioClip : Object {
		public AudioClip (string name) {
			this.name = name;
		}
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public float pitch = 1;
		internal bool isPlaying;

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public class AnimationState {
		public float speed = 1;
		public float time;
		public bool enabled = true;
	}

	// The prefab's clips have no length here: a clip plays from Play until Stop or another Play.
	public class Animation : Component {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		internal string played;
		bool playing;

		public AnimationState this[string name] {
			get {
				if (!states.ContainsKey (name)) states[name] = new AnimationState ();
				return states[name];
			}
		}

		public void Play (string animation) {
			played = animation;
			playing = true;
		}

		public void Stop () {
			playing = false;
		}

		public bool IsPlaying (string name) {
			return playing && played == name;
		}

		internal override Object copy () {
			Animation clone = (Animation)base.copy ();
			clone.states = new Dictionary<string, AnimationState> ();
			return clone;
		}
	}

	// Orthographic: orthographicSize world units from the centre to the top of the screen.
	public class Camera : Component {
		public float orthographicSize = 5;

		float pixels {
			get { return Screen.height / (2 * orthographicSize); }
		}

		public Vector3 WorldToScreenPoint (Vector3 position) {
			return new Vector3 ((position.x - transform.position.x) * pixels + Screen.width / 2f, (position.y - transform.position.y) * pixels + Screen.height / 2f, position.z - transform.position.z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 position) {
			return new Vector3 ((position.x - Screen.width / 2f) / pixels + transform.position.x, (position.y - Screen.height / 2f) / pixels + transform.position.y, position.z + transform.position.z);
		}
	}

	// A real download (file:// is read at once), waited on by yield return in a coroutine.
	public class WWW {
		static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) };
		Task<string> task;

		public string url;

		public WWW (string url) {
			this.url = url;
			try {
				Uri uri = new Uri (url);
				task = uri.IsFile ? Task.FromResult (File.ReadAllText (uri.LocalPath)) : Task.Run (() => client.GetStringAsync (uri));
			} catch (Exception e) {
				task = Task.FromException<string> (e);
			}
		}

		public bool isDone {
			get { return task.IsCompleted; }
		}

		public string error {
			get { return task.IsFaulted ? task.Exception.InnerException.Message : null; }
		}

		public string text {
			get { return task.IsCompletedSuccessfully ? task.Result : string.Empty; }
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text = string.Empty;
	}
}

namespace UnityScript.Lang {

	public static class UnityBuiltins {
		public static int parseInt (string value) {
			return int.Parse (value);
		}
	}
}
