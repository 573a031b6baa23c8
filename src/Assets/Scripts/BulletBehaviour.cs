/*
 * Moves the bullet along its local negative x axis at 2.5 units per second; on any collision it
 * plays "Splat" and destroys itself 0.2 seconds later.
 */
using UnityEngine;
using System.Collections;

public class BulletBehaviour : MonoBehaviour {
	private const float SPEED = 2.5f;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		float distCovered = Time.deltaTime * SPEED;
		Vector3 dir = new Vector3(-distCovered, 0, 0);
		Vector3 pos = Vector3.ClampMagnitude (dir, distCovered);
		transform.Translate (pos);
	}



	private void OnCollisionEnter2D (Collision2D coll) {
		StartCoroutine(SplatAnimation());
	}
	
	
	private void OnCollisionStay2D (Collision2D coll) {
		StartCoroutine(SplatAnimation());
	}


	IEnumerator SplatAnimation () {
		Animator anim = GetComponent<Animator> ();
		// A transition time of 0 switches to the Splat state at once.
		anim.CrossFade ("Splat", 0);


		yield return new WaitForSeconds (0.2f);
		Destroy (gameObject);
	}
}
