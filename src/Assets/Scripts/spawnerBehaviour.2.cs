/*
 * Spawns copies of "Spark" or "Meteor", chosen once at random, every 1.5/LevelSpeed seconds (1.2
 * at level 1), each from a random top x aimed at a random bottom x; the 18th spawn drops remaining
 * below 0 and ends the level.
 */
using UnityEngine;
using System;

public class spawnerBehaviour : MonoBehaviour {
	private int remaining;
	private GameObject enemy;
	private System.Random rnd;
	private float cooldown;

	public int Remaining {
		get{ return this.remaining;}
	}

	public GameObject Enemy {
		get{ return this.enemy;}
	}

	// Use this for initialization
	void Start () {
		rnd = new System.Random (Convert.ToInt32(Time.time));
		remaining = 17;
		if (UnityEngine.Random.Range(0,2) == 0) {
			enemy = GameObject.Find("Spark");
		} else {
			enemy =	GameObject.Find ("Meteor");
		}                  
		cooldown = Time.time;      
		Camera.main.aspect = 16.0f/9.0f;
		Debug.Log (Camera.main.aspect);
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Time.time >= cooldown) {
			 
			
			Vector3 bottomLeft = Camera.main.ScreenToWorldPoint (Vector3.zero);
			// Maps 0..9999 to -0.5..0.5, doubled and scaled by the left edge's x, so x stays
			// between the screen edges.
			Vector3 origin =  new Vector3((float)((UnityEngine.Random.Range(0, 10000) / 10000f - 0.5) * 2 * bottomLeft.x), 5, 0);
			Vector3 target = new Vector3((float)((UnityEngine.Random.Range(0, 10000)/10000f-0.5)*2*bottomLeft.x), -5, 0);

			short v = 1;
			if (origin.x > target.x) v = -1;
			
			// Angle is unsigned; v signs it so the rotated local down axis points along the path.
			Quaternion rotation = Quaternion.Euler(new Vector3(0, 0, Vector3.Angle(Vector3.down, target - origin) * v));

			Instantiate (enemy, origin, rotation);
			cooldown = Time.time + 1.5f/RefereeBehaviour.LevelSpeed;
			remaining --;
			if (remaining < 0) {
				RefereeBehaviour.IsLevelOver = true;
				Debug.Log(remaining);
			}
		} 
	}
}
