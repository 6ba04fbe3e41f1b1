/*
 * Rescales the object at start so its sprites line up with whole screen pixels. Screen.height
 * divided by twice the main camera's orthographic size gives pixels per world unit, and the scale
 * is multiplied by a whole-number pixel count over that value. Pinstripe objects change only y.
 * ScoreBoard, Buttons and GameSceneShare round down, and all other tags round to the nearest whole
 * number.
 */
using UnityEngine;

public class Resize : MonoBehaviour
{
	private Vector3 scale;
	private Vector3 intScale;
	// Use this for initialization
	void Start ()
	{
		scale = transform.localScale;
		intScale = scale;
		if(this.gameObject.tag == "Pinstripe") {
			scale.y = Screen.height / (2 * GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>().orthographicSize);
			// The value is rounded to the nearest whole number, so 2.7 pixels per unit gives 3 and
			// a y scale of 3 / 2.7 ≈ 1.11.
			if(scale.y - (int)scale.y > 0.5) {
				intScale.y = (int)scale.y + 1;
			}
			else {
				intScale.y = (int)scale.y;
			}
			intScale.y *= (1 / scale.y);
			transform.localScale = intScale;
		}
		else if(this.gameObject.tag == "ScoreBoard" || this.gameObject.tag == "Buttons" || this.gameObject.tag == "GameSceneShare") {
			scale.x = Screen.height / (2 * GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>().orthographicSize);
			scale.y = scale.x;
			
				// These tags truncate instead of rounding, so 2.7 gives 2 and a factor of 2 / 2.7
				// ≈ 0.74.
				intScale.x = (int)scale.x;
				intScale.y = (int)scale.y;
			intScale.x *= (1 / scale.x);
			scale = transform.localScale;
			scale.x *= intScale.x;
			// y is copied from the new x, so the object ends with equal x and y scale whatever its
			// original y was.
			scale.y = scale.x;
			transform.localScale = scale;
		}
		else {
			scale.x = Screen.height / (2 * GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>().orthographicSize);
			scale.y = scale.x;

			if(scale.x - (int)scale.x > 0.5) {
				intScale.x = (int)scale.x + 1;
				intScale.y = (int)scale.y + 1;
			}
			else {
				intScale.x = (int)scale.x;
				intScale.y = (int)scale.y;
			}
			intScale.x *= (1 / scale.x);
			scale = transform.localScale;
			scale.x *= intScale.x;
			scale.y = scale.x;
			transform.localScale = scale;

		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
