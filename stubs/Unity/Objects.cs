// Stand-in for the Unity engine (not the engine): the objects, components and the scene tree,
// with only the members that the game's scripts call. There are no prefab or scene files:
// Resources.Load gives an empty prefab, and inside an object made from one, FindChild makes the
// child path and GetComponent adds the component that a script asks for, standing in for what
// the prefab holds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool (Object obj) {
			return !ReferenceEquals (obj, null) && !obj.destroyed;
		}

		public static Object Instantiate (Object original) {
			if (ReferenceEquals (original, null)) throw new ArgumentException ("The Object you want to instantiate is null.");
			return original.copy ();
		}

		/// <summary>
		/// The object is marked destroyed at once, unlike Unity, which delays destruction until
		/// after the current Update loop.
		/// </summary>
		public static void Destroy (Object obj) {
			if (!ReferenceEquals (obj, null)) obj.destroy ();
		}

		internal virtual Object copy () {
			Object clone = (Object)MemberwiseClone ();
			clone.name = name + "(Clone)";
			return clone;
		}

		internal virtual void destroy () {
			destroyed = true;
		}

		public override string ToString () {
			return name;
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> roots = new List<GameObject> ();
		internal static int serial;

		internal List<Component> components = new List<Component> ();
		// 空のプレハブから作られた：子とコンポーネントは求められたときに作る
		internal bool prefab;
		// 作られた、または表示された順番
		internal int shown;

		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) : this (name, null) {
		}

		// Each new object stands at its own place, so that a touch finds one collider.
		internal GameObject (string name, Transform parent) {
			this.name = name;
			shown = ++serial;
			transform = (Transform)AddComponent (typeof(Transform));
			transform.position = new Vector3 (0, serial * 0.05f, 0);
			roots.Add (this);
			transform.parent = parent;
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only the flag and the order change. Unlike Unity, no OnEnable or OnDisable is called.
		/// </summary>
		public void SetActive (bool value) {
			activeSelf = value;
			if (value) shown = ++serial;
		}

		public Component GetComponent (Type type) {
			foreach (Component component in components) {
				if (type.IsInstanceOfType (component)) return component;
			}
			return prefab ? AddComponent (type) : null;
		}

		public T GetComponent<T> () where T : Component {
			return (T)GetComponent (typeof(T));
		}

		public Component AddComponent (Type type) {
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			if (component is MonoBehaviour) Host.behaviours.Add ((MonoBehaviour)component);
			return component;
		}

		public void SendMessage (string methodName) {
			SendMessage (methodName, null);
		}

		// Calls the method of that name on each behaviour of the object, with the value if it takes one.
		public void SendMessage (string methodName, object value) {
			bool received = false;
			foreach (Component component in components.ToArray ()) {
				MethodInfo method = component is MonoBehaviour ? component.GetType ().GetMethod (methodName, Host.FLAGS) : null;
				if (method == null) continue;
				method.Invoke (component, Host.FLAGS, null, method.GetParameters ().Length == 0 ? null : new object[] { value }, null);
				received = true;
			}
			if (!received) Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}

		// A name, or a path such as "System/MainProcessCode"; active objects only.
		public static GameObject Find (string name) {
			string[] path = name.Split ('/');
			foreach (GameObject obj in Host.all ()) {
				Transform t = obj.transform;
				int i = path.Length - 1;
				while (i >= 0 && t != null && t.gameObject.name == path[i]) {
					t = t.parent;
					i--;
				}
				if (i < 0 && obj.activeInHierarchy) return obj;
			}
			return null;
		}

		internal override Object copy () {
			GameObject clone = copyTo (null);
			clone.name = name + "(Clone)";
			return clone;
		}

		GameObject copyTo (Transform parent) {
			GameObject clone = new GameObject (name, parent);
			clone.prefab = prefab;
			clone.activeSelf = activeSelf;
			foreach (Component component in components) {
				if (component is Transform) continue;
				Component c = (Component)component.copy ();
				c.gameObject = clone;
				clone.components.Add (c);
			}
			foreach (Transform child in transform.children) child.gameObject.copyTo (clone.transform);
			return clone;
		}

		internal override void destroy () {
			foreach (GameObject obj in Host.all (transform)) obj.destroyed = true;
			transform.parent = null;
			roots.Remove (this);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Component GetComponent (Type type) {
			return gameObject.GetComponent (type);
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		internal override Object copy () {
			return (Object)MemberwiseClone ();
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;

		public void Invoke (string methodName, float time) {
			Host.invokes.Add (new Host.Call { target = this, method = methodName, time = Time.time + time });
		}

		public void StartCoroutine (IEnumerator routine) {
			Host.coroutines.Add (routine);
			Host.step (routine);
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		/// <summary>
		/// The position is kept as set and does not follow the parent, unlike Unity's world
		/// position, which moves with the parent.
		/// </summary>
		public Vector3 position { get; set; }
		public Vector3 localScale { get; set; } = new Vector3 (1, 1, 1);

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove (this);
				else GameObject.roots.Remove (gameObject);
				parentTransform = value;
				if (value != null) value.children.Add (this);
				else if (!gameObject.destroyed) GameObject.roots.Add (gameObject);
			}
		}

		// A path below this object, inactive children too.
		public Transform FindChild (string name) {
			Transform t = this;
			foreach (string part in name.Split ('/')) {
				Transform next = t.children.Find (child => child.gameObject.name == part);
				if (next == null && t.gameObject.prefab) {
					next = new GameObject (part, t).transform;
					next.gameObject.prefab = true;
				}
				if (next == null) return null;
				t = next;
			}
			return t;
		}
	}

	public static class Resources {
		// プレハブは空
		public static Object Load (string path) {
			GameObject prefab = new GameObject (path.Substring (path.LastIndexOf ('/') + 1));
			prefab.prefab = true;
			GameObject.roots.Remove (prefab);
			return prefab;
		}

		/// <summary>
		/// The type is ignored here, while Unity returns only an asset of that type.
		/// </summary>
		public static Object Load (string path, Type systemTypeInstance) {
			return Load (path);
		}

		/// <summary>
		/// Empty body: nothing is unloaded, unlike Unity, which frees the asset from memory.
		/// </summary>
		public static void UnloadAsset (Object assetToUnload) {
		}
	}
}
