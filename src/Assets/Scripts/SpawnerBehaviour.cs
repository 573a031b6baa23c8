/*
 * On its first Update, picks one object from each random pair (Alien1 or Alien2, Ship1 or Ship2,
 * Alien4 or Alien5) and makes it visible, also showing Alien3 when Ship1 is chosen and enabling
 * only the ship's collider. Every frame it also ends the level when both players are on a win
 * platform, or when one is and either player is KO.
 */
using UnityEngine;

public class SpawnerBehaviour : MonoBehaviour {
	private bool hasSpawned;
	private bool pairOne;
	private bool pairTwo;
	private bool pairThree;

	private GameObject player1;
	private GameObject player2;

	// Use this for initialization
	void Start () {
		player1 = GameObject.Find ("Player1");
		player2 = GameObject.Find ("Player2");
	}
	
	// Update is called once per frame
	void Update () {
	
		if (!hasSpawned) {
			// Integer Random.Range excludes its upper bound, so each draw is 0 or 1.
			pairOne = (Random.Range (0, 2) == 1);
			pairTwo = (Random.Range (0, 2) == 1);
			pairThree = (Random.Range (0, 2) == 1);

			GameObject ship;
			if (pairOne) {
				ship = GameObject.Find ("Alien1");
			} else {
				ship = GameObject.Find ("Alien2");
		    }
			ship.renderer.enabled = true;

			if (pairTwo) {
				ship = GameObject.Find ("Ship1");
			} else {
				ship = GameObject.Find ("Ship2");
			}
			ship.renderer.enabled = true;
			ship.collider2D.enabled = true;

			if (ship.name == "Ship1") {
				ship = GameObject.Find ("Alien3");
				ship.renderer.enabled = true;
			}

			if (pairThree) {
				ship = GameObject.Find ("Alien4");
			} else {
				ship = GameObject.Find ("Alien5");
			}
			ship.renderer.enabled = true;



			hasSpawned = true;
		}

		checkVictoryCondition ();
	}  

	void checkVictoryCondition () {
		CharacterBehaviour character1 = (CharacterBehaviour)player1.GetComponent (typeof (CharacterBehaviour)); 
		CharacterBehaviour character2 = (CharacterBehaviour)player2.GetComponent (typeof (CharacterBehaviour)); 
		if ((character1.State == States.KO || character2.State == States.KO) && (WinPlatform.p1win || WinPlatform.p2win)) {
			RefereeBehaviour.IsLevelOver = true;
		} else if (WinPlatform.p1win && WinPlatform.p2win) {
			RefereeBehaviour.IsLevelOver = true;
		}

	}
}
