/*
 * Once another script enables its renderer, moves the object along its local x axis at 2 units per
 * second, reversing every second; each turn to the negative direction counts a round, and every
 * third round plays "UfoAttack" with the collider on, the others "UfoIdle" with it off.
 */
using UnityEngine;

public class EnemyBehaviour2 : MonoBehaviour {
	private const float SPEED = 2.0f;
	private int versor = -1;
	private float moveRemaining = 1.0f;
	private int round = 1;
	private bool isAttacking;

	// Use this for initialization
	void Start () {
		gameObject.renderer.enabled = false;
		gameObject.collider2D.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (!gameObject.renderer.enabled) return;
		
		float time = Time.time;
		
		float distCovered = Time.deltaTime * SPEED;
		Vector3 dir = new Vector3(distCovered*versor, 0, 0);
		Vector3 pos = Vector3.ClampMagnitude (dir, distCovered);
		transform.Translate (pos);
		
		if (time > moveRemaining) {
			versor = versor*-1;
			moveRemaining = time + 1.0f;

			if (versor == -1) {
				round ++;
				// round starts at 1, so the second such turn is the first attack.
				isAttacking = (round % 3) == 0;
				
				Animator anim = GetComponent<Animator>();
				
				if (isAttacking) {
					anim.CrossFade ("UfoAttack", 0);
					gameObject.collider2D.enabled = true;
				} else {
					anim.CrossFade ("UfoIdle", 0);
					gameObject.collider2D.enabled = false;
				}
			}
		}
	}
}
