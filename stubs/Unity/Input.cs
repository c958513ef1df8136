// Stand-in for the Unity engine (not the engine): touches and 2D physics, with only the members
// that the game's scripts call. The host gives each frame its touches; the device has no mouse.
using System.Collections.Generic;

namespace UnityEngine {

	public enum TouchPhase {
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled,
	}

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input {
		public static bool multiTouchEnabled;

		public static int touchCount {
			get { return Host.touches.Length; }
		}

		public static Touch GetTouch (int index) {
			return Host.touches[index];
		}

		public static Vector3 mousePosition {
			get { return Vector3.zero; }
		}

		public static bool GetMouseButtonDown (int button) {
			return false;
		}

		public static bool GetMouseButton (int button) {
			return false;
		}

		public static bool GetMouseButtonUp (int button) {
			return false;
		}
	}

	// Hit within SIZE world units of its object's position, across and up (a square).
	public class Collider2D : Component {
		internal const float SIZE = 0.04f;
	}

	public struct RaycastHit2D {
		public Collider2D collider;

		public static implicit operator bool (RaycastHit2D hit) {
			return hit.collider != null;
		}
	}

	public static class Physics2D {
		// The active collider under the point, the nearest if several.
		public static Collider2D OverlapPoint (Vector2 point) {
			Collider2D found = null;
			float nearest = Collider2D.SIZE;
			foreach (GameObject obj in Host.all ()) {
				if (!obj.activeInHierarchy || !(obj.components.Find (c => c is Collider2D) is Collider2D collider)) continue;
				Vector3 p = obj.transform.position;
				float distance = System.Math.Max (System.Math.Abs (point.x - p.x), System.Math.Abs (point.y - p.y));
				if (distance <= nearest) {
					found = collider;
					nearest = distance;
				}
			}
			return found;
		}

		// The scripts cast from a point that OverlapPoint found: the ray starts inside that
		// collider, which is the one it hits.
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction) {
			return new RaycastHit2D { collider = OverlapPoint (origin) };
		}
	}
}
