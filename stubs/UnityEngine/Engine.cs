// Stands in for Unity's engine: the scene and a frame step for a host, input, time, levels, sound and log.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	// Stand-in only: the host builds a scene into objects and runs it one frame at a time.
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static double time;
		internal static bool loading;
		static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)> ();

		// Empties the scene for the host to build the next one.
		public static void Clear () {
			objects.Clear ();
			touching.Clear ();
			loading = false;
		}

		// Runs one frame with the buttons and keys down in it; true when a level was loaded and the
		// old scene is gone.
		public static bool Step (float deltaTime, params string[] down) {
			Time.deltaTime = deltaTime;
			time += deltaTime;
			Input.down = new HashSet<string> (down);
			var live = objects.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (var b in live.Where (b => !b.awoken)) {
				b.awoken = true;
				b.Send ("Awake");
			}
			foreach (var b in live.Where (b => !b.started)) {
				b.started = true;
				b.Send ("Start");
			}
			foreach (var b in live)
				b.Send ("Update");
			// Both objects hear of two boxes that begin to overlap.
			var boxes = objects.Where (o => o.activeSelf).Select (o => o.GetComponent<BoxCollider2D> ()).Where (b => b != null).ToList ();
			var now = new HashSet<(BoxCollider2D, BoxCollider2D)> ();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if (boxes[i].Overlaps (boxes[j]) && now.Add ((boxes[i], boxes[j])) && !touching.Contains ((boxes[i], boxes[j]))) {
						Enter (boxes[i], boxes[j]);
						Enter (boxes[j], boxes[i]);
					}
			touching = now;
			objects.RemoveAll (o => o.destroyAt <= time + 1e-6);
			if (!loading)
				return false;
			Clear ();
			return true;
		}

		static void Enter (BoxCollider2D box, BoxCollider2D other) {
			foreach (var b in box.gameObject.components.OfType<MonoBehaviour> ().ToArray ())
				b.Send ("OnTriggerEnter2D", other);
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public enum KeyCode { LeftBracket = 91, RightBracket = 93, W = 119 }

	// True for what the host says is down in this frame.
	public static class Input {
		internal static HashSet<string> down = new HashSet<string> ();

		public static bool GetKeyDown (KeyCode key) {
			return down.Contains (key.ToString ());
		}

		public static bool GetButtonDown (string buttonName) {
			return down.Contains (buttonName);
		}
	}

	public static class Application {
		public static int loadedLevel;

		public static void LoadLevel (int index) {
			loadedLevel = index;
			Engine.loading = true;
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}
}
