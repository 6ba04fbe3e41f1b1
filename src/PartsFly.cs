/*
 * Debris that flies off once its matching HitBox reports set. The parent's tag picks which named
 * HitBox to watch, and the lookup repeats every step until one is found. After set, each step
 * spins the piece by angleChange and moves it by a velocity whose y drops 0.25 per step.
 */
using UnityEngine;

public class PartsFly : MonoBehaviour {

	private float angle;
	private Vector3 vel;
	private float acc;
	private float angleChange;
	HitBox player;
	HitBox player2;

	// Use this for initialization
	void Start () {
		// Integer Random.Range excludes the maximum, so vel.x is 2 or 3, vel.y is 0 to 2 and the
		// spin is 15 to 19 degrees per step.
		vel.x = Random.Range (2, 4);
		vel.y = Random.Range (0, 3);
		acc = -.25f;
		angleChange = Random.Range (15, 20);
	}

	void FixedUpdate () {
		if (player == null) {
			if (transform.parent.gameObject.tag == "BrokenExhaustParts") {
				player = (HitBox)GameObject.Find ("HitBox_1").GetComponent(typeof (HitBox));
			}
			else if (transform.parent.gameObject.tag == "BrokenBlueprintScreen") {
				player = (HitBox)GameObject.Find ("HitBox_4").GetComponent(typeof (HitBox));
			}
			else if (transform.parent.gameObject.tag == "BrokenPipe_1") {
				player = (HitBox)GameObject.Find ("HitBox_6").GetComponent(typeof (HitBox));
			}
			else if (transform.parent.gameObject.tag == "BrokenPipe_2") {
				player = (HitBox)GameObject.Find ("HitBox_7").GetComponent(typeof (HitBox));
			}
			else if (transform.parent.gameObject.tag == "BrokenLight") {
				player = (HitBox)GameObject.Find ("HitBox_8").GetComponent(typeof (HitBox));
			}
			else if (transform.parent.gameObject.tag == "GlassCrack_0") {
				player = (HitBox)GameObject.Find ("HitBox_9").GetComponent(typeof (HitBox));
			}
			else if (transform.parent.gameObject.tag == "GlassCrack_1") {
				player = (HitBox)GameObject.Find ("HitBox_10").GetComponent(typeof (HitBox));
			}
			else if (transform.parent.gameObject.tag == "GlassCrack_2") {
				player = (HitBox)GameObject.Find ("HitBox_11").GetComponent(typeof (HitBox));
			}
		}
		else if (player.set) {
			transform.rotation = Quaternion.Euler (0,0,angle);
			angle += angleChange;
			// With a starting vel.y of 2, the piece rises for 8 steps before the velocity turns
			// negative and it falls.
			vel.y += acc;
			transform.position += vel;
		}
	}
}
