// Stands in for Unity's engine: objects, components and behaviours, not the engine itself.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		// Makes an active copy; a field that pointed at the original or its transform points at the copy.
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			var from = original as GameObject;
			var copy = new GameObject (from.name) { tag = from.tag, layer = from.layer };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Every component after the transform, which is set above.
			foreach (var c in from.components.Skip (1)) {
				var made = copy.AddComponent (c.GetType ());
				for (var t = c.GetType (); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (f.IsInitOnly) continue;
						var v = f.GetValue (c);
						f.SetValue (made, v == from ? copy : v == from.transform ? copy.transform : v);
					}
			}
			return copy as T;
		}

		public static void Destroy (Object obj) {
			Destroy (obj, 0);
		}

		// Takes the object out of the scene when due; a later call never puts off an earlier one.
		public static void Destroy (Object obj, float t) {
			var go = (GameObject)obj;
			go.destroyAt = Math.Min (go.destroyAt, Engine.time + t);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		internal double destroyAt = double.MaxValue;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (o => o.activeSelf && o.name == name);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof(T));
		}

		internal Component AddComponent (Type type) {
			var c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		// Calls the method on every behaviour of this object and of its children.
		public void BroadcastMessage (string methodName) {
			foreach (var b in components.OfType<MonoBehaviour> ().ToArray ())
				b.Send (methodName);
			foreach (var o in Engine.objects.Where (o => o.transform.parent == transform).ToArray ())
				o.BroadcastMessage (methodName);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		public void BroadcastMessage (string methodName) {
			gameObject.BroadcastMessage (methodName);
		}
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;

		internal void Send (string methodName, params object[] args) {
			var m = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke (this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class Transform : Component {
		Vector3 local;
		Transform above;
		public Quaternion rotation;

		// A child's position is kept relative to its parent, so it moves with it.
		public Vector3 position {
			get { return above == null ? local : above.position + local; }
			set { local = above == null ? value : value - above.position; }
		}

		// A child keeps its world position when it is parented.
		public Transform parent {
			get { return above; }
			set { var p = position; above = value; position = p; }
		}

		public void Translate (Vector3 translation) {
			position += translation;
		}
	}
}
