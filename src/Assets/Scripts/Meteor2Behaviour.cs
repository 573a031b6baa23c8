/*
 * Moves the object along its local down axis at 7 units per second until it touches anything not
 * tagged "Enemy"; it then stops, plays "MeteorSplash" if its name starts with "Me" or "Shock"
 * otherwise, and destroys itself 0.2 seconds later.
 */
using UnityEngine;
using System.Collections;

public class Meteor2Behaviour : MonoBehaviour {
	private const float SPEED = 7;
	private bool exploded;

	// Use this for initialization
	void Start () {
		exploded = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (exploded) return;
		float distCovered = Time.deltaTime * SPEED;
		Vector3 dir = new Vector3(0, -distCovered, 0);
		Vector3 pos = Vector3.ClampMagnitude (dir, distCovered);
		transform.Translate (pos);
	}

	void OnCollisionEnter2D (Collision2D coll) {
		if (coll.gameObject.tag != "Enemy") { 
			exploded = true;
			StartCoroutine(splashing());
			Debug.Log (coll.gameObject.name);		
		}
	}
	IEnumerator splashing () {
		// Zeroing the rotation shows the splash unrotated, whatever angle the object fell at.
		transform.rotation = Quaternion.Euler (Vector3.zero);
		Animator anim = GetComponent<Animator> ();
		if (gameObject.name.Substring(0,2) == "Me") {
			anim.CrossFade ("MeteorSplash", 0);
		} else {
			anim.CrossFade("Shock", 0);
		}
		
		yield return new WaitForSeconds (0.2f);
		Debug.Log ("collisione");
		Destroy(gameObject);
	}

	void OnCollisionStay2D(Collision2D coll) {
		if (coll.gameObject.tag != "Enemy") {
			exploded = true;
			StartCoroutine(splashing());	
		}
	}
}
