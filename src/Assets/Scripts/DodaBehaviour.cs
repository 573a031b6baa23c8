using UnityEngine;

public class DodaBehaviour : MonoBehaviour {
	public float CurveSpeed = 5.0f;
	public float MoveSpeed = 1.0f;
	
	private Vector3 vLastPos = Vector3.zero;  
	private float fTime;
	private bool isHitted = false;
	private static float RADIUS_DODA = 4.4f;
	
	//the animator component attached to this character
	private Animator animator;
		
	// Use this for initialization
	void Start () {	
		vLastPos = transform.position;
		animator = GetComponent<Animator>();
	}
	
	void Update () {
		if (!isHitted) {
			vLastPos = transform.position;
			
			//Increment the time with the CurveSpeed and the DeltaTime
			fTime+=Time.deltaTime*CurveSpeed;
			// PingPong swings X between -2.2 and 2.2, reversing every 4.4 seconds of play time.
			float X = Mathf.PingPong(Time.time, RADIUS_DODA) - (RADIUS_DODA/2);
			
			//Make a new Vector3 that is: X = X Axis, Y = -Sin(fTime)
			Vector3 vCurve = new Vector3(X, -Mathf.Sin(fTime), 0);
			
			// X also appears in vCurve, so the horizontal step is twice X times deltaTime.
			Vector3 vSpeed = new Vector3(X, 0, 0);
			
			//Set the position to its current position + the two Vector3's multiplied by DeltaTime
			transform.position+= (vCurve + vSpeed)* Time.deltaTime;
			
			Debug.DrawLine(vLastPos, transform.position, Color.green, 100);
			
			// Direction changes only past these x limits.
			if (transform.position.x < -5.2f) {
				Debug.Log ("EstremoSx");
				animator.SetInteger("Direction", 1);
			} else if (transform.position.x > 4.1f) {
				Debug.Log ("EstremoDx");
				animator.SetInteger("Direction", 0);
			}
		} else {
			// Once hit, it stops its curve and moves toward a fixed point at 4 units per second.
			float speed = 4*Time.deltaTime;
			Vector3 destination = new Vector3(8.2f, 2.8f, 0);
			transform.position = Vector3.MoveTowards(transform.position, destination, speed);
		}
	}

	/// <summary>
	/// The first Player contact marks it hit; a second one ends the level.
	/// </summary>
	void OnCollisionEnter2D (Collision2D coll) {
		if (coll.gameObject.tag == "Player") {
			if (isHitted) {
				RefereeBehaviour.IsLevelOver = true;
			} else {
				isHitted = true;
			}
		}
	}
}
