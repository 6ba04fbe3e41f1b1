/*
 * Scrolls text right by 2 units every other physics step up to x 105.5, then wraps it to x -98.5
 * at its starting height.
 */
using UnityEngine;

public class MoveLEDText : MonoBehaviour {

	Vector3 vel, pos;
	int count;

	// Use this for initialization
	void Start () {
		vel.x = 2f;
		pos = transform.position;
		pos.x = -98.5f;
	}

	void FixedUpdate () {
		if (transform.position.x <= 105.5 && count%2 == 0) {
			transform.position += vel;
		}
		else if (transform.position.x > 105.5) {
			transform.position = pos;
		}
		count++;
	}
}
