/*
 * Alternates an object between hidden for 3 seconds and shown for 2, first appearing after a
 * random 0.033 to 3.267 seconds; while shown, any "Player"-tagged object touching it is lifted by
 * one unit along the jumper's up direction.
 */
using UnityEngine;

public class JumperBehaviour : MonoBehaviour {
	private static float HIDE_TIME = 3.0f;
	private static float SHOW_TIME = 2.0f;

	private float cooldown;
	private bool isHidden;

	// Use this for initialization
	void Start () {
		cooldown = Time.time + Random.Range(1,100)*0.033f;
		isHidden = true;
		setVisible (false);
	}
	
	// Update is called once per frame
	void Update () {

		if (cooldown < Time.time) {
			isHidden = !isHidden; 
			if (isHidden) {		
				setVisible(false);
				cooldown = Time.time + HIDE_TIME;
			} else {
				setVisible(true);
				cooldown = Time.time + SHOW_TIME;
			}
		}
	}

	void setVisible (bool b) {
		renderer.enabled = b;
		collider2D.enabled = b;
	}

	void OnCollisionEnter2D (Collision2D coll) {
		Debug.Log (coll.gameObject.name);
		if (!isHidden && coll.gameObject.tag == "Player") {
			coll.gameObject.transform.position += transform.up;
			Debug.Log (coll.gameObject.name);
		}
	}
}
