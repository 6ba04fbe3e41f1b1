/*
 * Places a top or bottom border vertically for the screen aspect ratio, using the same aspect
 * bands as Track's camera sizing. For example, 4:3 (1.33) gives 101.5 and -101, and 16:9 (1.78)
 * falls to the last band, 74.5 and -74. x and z are set to 0 because pos is never otherwise
 * filled. Objects with other tags are left in place.
 */
using UnityEngine;

public class MoveBorders : MonoBehaviour {

	float aspect;
	Vector3 pos;

	// Use this for initialization
	void Start () {
		aspect = (float) Screen.width / Screen.height;
		if (aspect <= 1.35) {
			if (gameObject.tag == "BorderTop") {
				pos.y = 101.5f;
				transform.position = pos;
			}
			else if (gameObject.tag == "BorderBottom") {
				pos.y = -101f;
				transform.position = pos;
			}
		}
		else if (aspect <= 1.51) {
			if (gameObject.tag == "BorderTop") {
				pos.y = 89.5f;
				transform.position = pos;
			}
			else if (gameObject.tag == "BorderBottom") {
				pos.y = -89f;
				transform.position = pos;
			}
		}
		else if (aspect <= 1.61) {
			if (gameObject.tag == "BorderTop") {
				pos.y = 83.5f;
				transform.position = pos;
			}
			else if (gameObject.tag == "BorderBottom") {
				pos.y = -83f;
				transform.position = pos;
			}
		}
		else if (aspect <= 1.70) {
			if (gameObject.tag == "BorderTop") {
				pos.y = 80f;
				transform.position = pos;
			}
			else if (gameObject.tag == "BorderBottom") {
				pos.y = -79.5f;
				transform.position = pos;
			}
		}
		else {
			if (gameObject.tag == "BorderTop") {
				pos.y = 74.5f;
				transform.position = pos;
			}
			else if (gameObject.tag == "BorderBottom") {
				pos.y = -74f;
				transform.position = pos;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
