/*
 * Objects not named exactly "Meteor" or "Spark", such as Instantiate's "(Clone)" copies, fall 0.2
 * units per frame along their local down axis; any of them is destroyed on touching something not
 * tagged "Enemy".
 */
using UnityEngine;

public class MeteorBehaviour : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (gameObject.name != "Meteor" && gameObject.name != "Spark") { 
			transform.Translate (Vector3.down * 0.2f);
		}
	}

	void OnCollisionEnter2D (Collision2D coll) {
		if (coll.gameObject.tag != "Enemy") {
			Debug.Log ("collisione");
			Destroy(gameObject);
		}
	}

	void OnCollisionStay2D(Collision2D coll) {
		if (coll.gameObject.tag != "Enemy") {
			Debug.Log ("collisione");
			Destroy(gameObject);
		}
	}
}
