using UnityEngine;

public class JumperBehaviour : MonoBehaviour {
	private static float SHOW_TIME = 3.0f;
	private static float HIDE_TIME = 2.0f;

	private float cooldown;
	private bool isActive;

	// Use this for initialization
	void Start () {
		cooldown = Time.time + Random.Range(1,100)*0.033f;
		isActive = true;
		setHidden (false);
	}
	
	// Update is called once per frame
	void Update () {

		if (cooldown < Time.time) {
			isActive = !isActive; 
			if (isActive) {		
				setHidden(false);
				cooldown = Time.time + SHOW_TIME;
			} else {
				setHidden(true);
				cooldown = Time.time + HIDE_TIME;
			}
		}
	}

	void setHidden (bool b) {
		renderer.enabled = b;
		collider2D.enabled = b;
	}

	void OnCollisionEnter2D (Collision2D coll) {
		Debug.Log (coll.gameObject.name);
		if (!isActive && coll.gameObject.tag == "Player") {
			CharacterBehaviour p = (CharacterBehaviour)coll.gameObject.GetComponent(typeof(CharacterBehaviour));
			coll.gameObject.transform.position += transform.up;
			Debug.Log (coll.gameObject.name);
		}
	}
}
