// Stand-in for Unity's UnityEngine: renderers, colliders, bodies and animators that keep what they are told; no physics, no drawing.
using System.Collections.Generic;

namespace UnityEngine {
	public class Renderer : Component {
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite = new Sprite();
	}

	// a blank placeholder, one unit square
	public class Sprite {
		public Bounds bounds = new Bounds();
	}

	public class Bounds {
		public Vector3 size = new Vector3(1, 1, 0);
	}

	public class Collider2D : Component {
		public bool enabled = true;
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	public class Rigidbody2D : Component {
		public bool isKinematic;
		public Vector2 force;

		/// <summary>
		/// Forces only add up in force and move nothing, unlike Unity's physics.
		/// </summary>
		public void AddForce (Vector2 force) {
			this.force = new Vector2(this.force.x + force.x, this.force.y + force.y);
		}
	}

	public class Animator : Component {
		public string state = "";
		public Dictionary<string, int> integers = new Dictionary<string, int>();

		public void SetInteger (string name, int value) {
			integers[name] = value;
		}

		public void CrossFade (string stateName, float transitionDuration) {
			state = stateName;
		}
	}
}
