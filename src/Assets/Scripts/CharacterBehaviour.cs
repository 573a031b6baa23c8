/*
 * Controls one player character. Update reads a key set chosen by the object's name, "Player1" or
 * any other, turns the keys into a horizontal speed and a jump force, then moves the body.
 * Touching "Ground" sets IDLE; touching "Enemy" calls die, which hides the player and moves it to
 * FANCULONIA. RefereeBehaviour reads State to see when every player is KO.
 */
using UnityEngine;

public enum States {IDLE, FLY, KO, LIFE};

public class CharacterBehaviour : MonoBehaviour {
	private static Vector3 FANCULONIA = new Vector3(-1000, -1000, -1000);
	private static KeyCode[] keysPlayerOne = {KeyCode.Space, KeyCode.W, KeyCode.A, KeyCode.D};
	private static KeyCode[] keysPlayerTwo = {KeyCode.Return, KeyCode.UpArrow, KeyCode.LeftArrow, KeyCode.RightArrow};

	private Animator animator;
	private States state;
	private float nextAttack;
	private float timeAttack;

	private float hspeed;
	private float vspeed;
	private float cooldown = 1.0f;
	private float durationAttack = 0.1f;
	
	private float SPEED = 5.0f;
	private float JUMP_SPEED = 150f;

	public States State{ get{return this.state;}}

	public string Name {
		get {
			return this.name;
		}
	}

	// Use this for initialization
	void Start () {
		state = States.FLY;
		animator = GetComponent<Animator>();
	}

	void keyPressedPlayer(int n) {
		if (state == States.KO)
			return;
		KeyCode[] keys;
		if (n == 0) {
			keys = keysPlayerOne; // Space-WASD
		} else {
			keys = keysPlayerTwo; // Enter-Frecce
		}

		if (Input.GetKeyDown(keys[0])) {
			attack();
		}

		// vspeed becomes JUMP_SPEED only on the frame the jump key goes down while IDLE and is
		// reset to 0 on frames without a press, so AddForce in Update gives a one-frame push.
		if (Input.GetKeyDown(keys[1])) {
			if (state == States.IDLE) {
				state = States.FLY;
				vspeed = JUMP_SPEED;
			}
		} else {
			vspeed = 0;
		}

		if (Input.GetKey(keys[2])) {
			hspeed = -SPEED;
			// Direction 2 and 3 are used for left and right while flying, 0 and 1 on the ground.
			if (state == States.FLY) {
					animator.SetInteger("Direction", 2);
			} else {
				animator.SetInteger("Direction", 0);
			}
		} else if (Input.GetKey(keys[3])) {
			hspeed = SPEED;
			if (state == States.FLY) {
				animator.SetInteger("Direction", 3);
			} else {
				animator.SetInteger("Direction", 1);
			}
		} else {
			hspeed = 0;
		}
	}

	// Update is called once per frame
	void Update () {
		if (name == "Player1") {
			keyPressedPlayer (0);
		} else{
			keyPressedPlayer(1);
		}
		float distCovered = Time.deltaTime * SPEED;
		// hspeed already holds SPEED, so the clamp sets the step: at deltaTime 0.02, dir.x is 0.5
		// and is cut to 0.1, a net 5 units per second.
		Vector3 dir = new Vector3(hspeed, 0, 0)*distCovered;
		Vector3 pos = Vector3.ClampMagnitude (dir, distCovered);
		transform.Translate (pos);

		rigidbody2D.AddForce(new Vector2(0, vspeed));
	}

	public void spawn () {
		state = States.IDLE;
		collider2D.enabled = true;
		renderer.enabled = true;
		Debug.Log ("Sono spawnato!");
	}

	public void die () {
		state = States.KO;
		collider2D.enabled = false;
		rigidbody2D.isKinematic = true;
		renderer.enabled = false;
		transform.position = FANCULONIA;
		Debug.Log ("Sono morto!");
	}

	public void attack () {
		// Opens a 0.1 second attack window at most once per second.
		if (Time.time > nextAttack) {
			nextAttack = Time.time + cooldown;
			timeAttack = Time.time + durationAttack;
		}
	}

	void collision (Collision2D coll) {
		if (state == States.KO) return;
		if (coll.gameObject.tag == "Enemy") {
			Debug.Log("MORTO PER COLPA DI : "+coll.gameObject.name);
			die ();
		} else {
			if (coll.gameObject.tag == "Ground") {
				state = States.IDLE;
			}
			if (coll.gameObject.tag == "Player" && Time.time < timeAttack) {
				Debug.Log("ATTACCO");
			}
		}
	}

	void OnCollisionEnter2D (Collision2D coll) {
		collision (coll);
	}
	
	
	void OnCollisionStay2D (Collision2D coll) {
		collision (coll);
	}
}
