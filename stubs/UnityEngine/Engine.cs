// Stand-in for Unity's UnityEngine: the frame loop, scenes, time, keys, log, screen and camera.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Application {
		public static Action[] scenes;
		public static int loadedLevel = -1;
		static int asked = -1;

		public static void LoadLevel (int index) {
			asked = index;
		}

		public static void Frame (params KeyCode[] keys) {
			if (asked >= 0) {
				GameObject.all.Clear();
				loadedLevel = asked;
				asked = -1;
				scenes[loadedLevel]();
			}
			Time.time += Time.deltaTime;
			Input.last = Input.held;
			Input.held = keys;
			foreach (MonoBehaviour b in Behaviours()) {
				// Start runs here even for a behaviour whose enabled is false; Unity calls Start
				// only once the script is enabled.
				if (!b.started) {
					b.started = true;
					b.Call("Start");
				}
			}
			foreach (MonoBehaviour b in Behaviours()) {
				if (b.enabled) b.Call("Update");
			}
			MonoBehaviour.Resume();
			foreach (Object o in Object.doomed) {
				GameObject.all.Remove(o as GameObject);
			}
			Object.doomed.Clear();
		}

		static List<MonoBehaviour> Behaviours () {
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in GameObject.all) {
				foreach (Component c in g.components) {
					if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
				}
			}
			return list;
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		/// <summary>
		/// This is a fixed 0.02 seconds, so 50 frames make one second of Time.time; Unity's
		/// deltaTime is the measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
	}

	public enum KeyCode {Space, W, A, D, Return, UpArrow, LeftArrow, RightArrow};

	public static class Input {
		internal static KeyCode[] held = new KeyCode[0];
		internal static KeyCode[] last = new KeyCode[0];

		public static bool GetKey (KeyCode key) {
			return Array.IndexOf(held, key) >= 0;
		}

		public static bool GetKeyDown (KeyCode key) {
			return GetKey(key) && Array.IndexOf(last, key) < 0;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine(message);
		}

		public static void DrawLine (Vector3 start, Vector3 end, Color color, float duration) {
		}
	}

	public static class Screen {
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public class Camera : Component {
		public float orthographicSize = 5;
		public float aspect = (float)Screen.width / Screen.height;
		public Color backgroundColor;

		public static Camera main {
			get {
				GameObject g = GameObject.all.Find(o => o.tag == "MainCamera");
				return g == null ? null : g.GetComponent<Camera>();
			}
		}

		// orthographic, looking from the camera's place toward +z
		public Vector3 ScreenToWorldPoint (Vector3 position) {
			Vector3 p = transform.position;
			return new Vector3(p.x + (position.x * 2 / Screen.width - 1) * orthographicSize * aspect,
				p.y + (position.y * 2 / Screen.height - 1) * orthographicSize, p.z + position.z);
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
