// Stand-in for Unity's UnityEngine: objects, components and behaviours, run by Application.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal static List<Object> doomed = new List<Object>();

		public virtual string name { get; set; }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject from = (GameObject)original;
			GameObject copy = new GameObject(from.name + "(Clone)");
			copy.tag = from.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = from.transform.localScale;
			foreach (Component c in from.components) {
				Component twin = (Component)c.MemberwiseClone();
				if (twin is MonoBehaviour) ((MonoBehaviour)twin).started = false;
				copy.Add(twin);
			}
			return copy;
		}

		public static void Destroy (Object obj) {
			// Only a GameObject leaves the scene at the end of the frame; a Component passed here
			// is never removed, whereas Unity's Destroy removes it.
			doomed.Add(obj);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}
		public string tag { get { return gameObject.tag; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent (Type type) {
			return gameObject.GetComponent(type);
		}
	}

	public class MonoBehaviour : Component {
		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float at;
		}

		static List<Routine> routines = new List<Routine>();
		public bool enabled = true;
		internal bool started;

		public void StartCoroutine (IEnumerator routine) {
			Step(new Routine { owner = this, steps = routine });
		}

		static void Step (Routine r) {
			routines.Remove(r);
			if (!r.steps.MoveNext()) return;
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			// A yield of anything but WaitForSeconds waits zero, so a routine started in Start or
			// Update is stepped again by Resume in that same frame; Unity waits for the next
			// frame.
			r.at = Time.time + (wait == null ? 0 : wait.seconds);
			routines.Add(r);
		}

		internal static void Resume () {
			foreach (Routine r in routines.ToArray()) {
				if (!GameObject.all.Contains(r.owner.gameObject)) {
					routines.Remove(r);
				} else if (Time.time >= r.at) {
					Step(r);
				}
			}
		}

		internal void Call (string method, params object[] args) {
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		public static void print (object message) {
			Console.WriteLine(message);
		}
	}

	public class GameObject : Object {
		public static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			all.Add(this);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			Add(c);
			return c;
		}

		internal void Add (Component c) {
			c.gameObject = this;
			components.Add(c);
		}

		public T GetComponent<T> () where T : Component {
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent (Type type) {
			// The Transform is not in components, so asking for Transform gives null here, where
			// Unity returns the transform.
			return components.Find(type.IsInstanceOfType);
		}

		public static GameObject Find (string name) {
			return all.Find(g => g.name == name);
		}

		public void SendMessage (string methodName, object value) {
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour) ((MonoBehaviour)c).Call(methodName, value);
			}
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 up { get { return rotation * new Vector3(0, 1, 0); } }

		public void Translate (Vector3 translation) {
			position = position + rotation * translation;
		}
	}
}
