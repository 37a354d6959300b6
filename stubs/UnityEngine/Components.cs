// Stands in for Unity's engine: the animator, 2D physics and UI text the scripts use, not the engine itself.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Animator : Component {
		readonly Dictionary<string, bool> flags = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) {
			flags[name] = value;
		}

		// A trigger stays set: no state machine here consumes it.
		public void SetTrigger (string name) {
			flags[name] = true;
		}

		public bool GetBool (string name) {
			return flags.TryGetValue (name, out var value) && value;
		}
	}

	public enum ForceMode2D { Impulse = 1 }

	// Holds a velocity; no motion is simulated.
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float mass = 1;

		public void AddForce (Vector2 force, ForceMode2D mode) {
			velocity += force / mass;
		}
	}

	public class Collider2D : Component {
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2 (1, 1);

		internal bool Overlaps (BoxCollider2D other) {
			Vector2 a = transform.position, b = other.transform.position;
			return Math.Abs (a.x - b.x) < (size.x + other.size.x) / 2 && Math.Abs (a.y - b.y) < (size.y + other.size.y) / 2;
		}
	}

	public struct RaycastHit2D {
		public Collider2D collider;
		public static implicit operator bool (RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D {
		// The first box on a layer in the mask that the ray meets within distance.
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction, float distance, int layerMask) {
			foreach (var o in Engine.objects) {
				var box = o.GetComponent<BoxCollider2D> ();
				if (!o.activeSelf || box == null || (layerMask & 1 << o.layer) == 0) continue;
				Vector2 c = o.transform.position;
				float near = 0, far = distance;
				if (Clip (origin.x, direction.x, c.x, box.size.x, ref near, ref far) && Clip (origin.y, direction.y, c.y, box.size.y, ref near, ref far))
					return new RaycastHit2D { collider = box };
			}
			return default;
		}

		// Narrows the ray's span [near, far] to where it lies within the box on one axis.
		static bool Clip (float from, float dir, float center, float size, ref float near, ref float far) {
			float lo = center - size / 2 - from, hi = center + size / 2 - from;
			if (dir == 0) return lo <= 0 && hi >= 0;
			near = Math.Max (near, Math.Min (lo / dir, hi / dir));
			far = Math.Min (far, Math.Max (lo / dir, hi / dir));
			return near <= far;
		}
	}

	public static class LayerMask {
		// Unity's built-in layers, then the project's user layer GroundLayer at 8.
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "GroundLayer" };

		public static int NameToLayer (string layerName) {
			return Array.IndexOf (names, layerName);
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}
