using UnityEngine;

public class EggBehaviour : MonoBehaviour {
	int id;
	int egg;
	// Use this for initialization
	void Start () {
		// Name needs at least ten characters: index 2 gives the 1-based player, index 9 the egg
		// number.
		id = System.Convert.ToInt32(gameObject.name.ToCharArray()[2])-48;
		egg = System.Convert.ToInt32(gameObject.name.ToCharArray()[9])-48;
	}
	
	// Update is called once per frame
	void Update () {
		if (RefereeBehaviour.getLivesOfCharacter(id-1) < egg) {
			renderer.enabled = false;
		}
	}
}
