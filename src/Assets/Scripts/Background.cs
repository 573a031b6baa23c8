/*
 * Scales the background sprite to exactly cover the main orthographic camera's view, then picks
 * one of nine fixed colours at random as the camera's background colour.
 */
using UnityEngine;

public class Background : MonoBehaviour {

	// Use this for initialization
	void Start () {
		SpriteRenderer s = GetComponent<SpriteRenderer> ();

		float cameraHeight = Camera.main.orthographicSize*2;
		// Width comes from the screen aspect: orthographicSize 5 on a 1600x900 screen gives height
		// 10 and width 10/900*1600, about 17.8.
		float cameraWidth = cameraHeight/Screen.height*Screen.width;

		transform.localScale = new Vector3 (cameraWidth/s.sprite.bounds.size.x, cameraHeight/s.sprite.bounds.size.y, 1);	


		Color[] colors = {new Color(233f/255, 84f/255, 27f/255), new Color(72f/255, 133f/255, 27f/255), new Color(72f/255, 133f/255, 164f/255),
			new Color(115f/255, 163f/255, 120f/255), new Color(115f/255, 163f/255, 199f/255), new Color(167f/255, 121f/255, 215f/255),
			new Color(167f/255, 121f/255, 106f/255), new Color(183f/255, 56f/255, 212f/255), new Color(236f/255, 177f/255, 74f/255)
						};
		Camera.main.backgroundColor = colors [Random.Range (0, colors.GetLength(0))];
	}
	
	// Update is called once per frame
	void Update () {
	}
}
