using UnityEngine;

public class StartBehaviour : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Loads scene 1 as soon as this scene starts.
		Application.LoadLevel(1);
	}
}
