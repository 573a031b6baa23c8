/*
 * Runs an enemy that does nothing until another script enables its renderer, then bobs along its
 * local y axis, reversing every 0.5 seconds. When either player is within 0.1 units of its height
 * it stops, fires a copy of the "Bullet" object every 20th frame for 3 seconds, then restores its
 * saved direction and timer.
 */
using UnityEngine;

public class EnemyBehaviour : MonoBehaviour {
	private const float SPEED = 1.0f;
	private float moveRemaining = 0;
	private int versor = -1;
	private bool isAttacking = false;
	private float savedMoveRemaining = 0;
	private int savedVersor;
	private int frameCounter = 0;

	private GameObject bullet;
	private GameObject player1;
	private GameObject player2;


	// Use this for initialization
	void Start () {
		player1 = GameObject.Find ("Player1");
		player2 = GameObject.Find ("Player2");
		bullet = GameObject.Find ("Bullet");
		gameObject.renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (!gameObject.renderer.enabled) return;

		float time = Time.time;

		if (!isAttacking) {
			float distCovered = Time.deltaTime * SPEED;
			Vector3 dir = new Vector3(0, -distCovered*versor, 0);
			Vector3 pos = Vector3.ClampMagnitude (dir, distCovered);
			transform.Translate (pos);

			if (time > moveRemaining) {
				versor = versor*-1;
				moveRemaining = time + 0.5f;
			}

			if (checkProximity()) {
				isAttacking = true;
				savedMoveRemaining = moveRemaining-time;
				if (savedMoveRemaining < 0) savedMoveRemaining = 0;
				savedVersor = versor;
				moveRemaining = time + 3.0f;
			}

		} else {
			if (time < moveRemaining) {
				frameCounter++;
				// At 60 frames per second that is one bullet every third of a second, about 9 in
				// the 3-second attack.
				if (frameCounter % 20 == 0) {
					Instantiate(bullet, transform.position + new Vector3(-0.45f, 0.1f, 0), Quaternion.identity);
				}
			} else {
				isAttacking = false;
				frameCounter = 0;
				moveRemaining = savedMoveRemaining;
				versor = savedVersor;
			}
		}


	}

	bool checkProximity () {
		// && binds tighter than ||, so either player within 0.1 units vertically triggers this,
		// whatever the horizontal distance.
		if (player1.transform.position.y < gameObject.transform.position.y + 0.1 && 
		    player1.transform.position.y > gameObject.transform.position.y - 0.1 || 
		    player2.transform.position.y < gameObject.transform.position.y + 0.1 && 
		    player2.transform.position.y > gameObject.transform.position.y - 0.1) {
			return true;
		}
		return false;
	}
}
