/*
 * From a Polix score of 4000, turns the thruster 90 degrees per second up to 180. At 180 it sets
 * the Polix speed flag and fires SpeedUp once on both animators. On game over it fires GameOver
 * instead.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
	float angle;
	Polix player;
	Animator [] animator;

	// Use this for initialization
	void Start ()
	{
		player = (Polix)GameObject.FindGameObjectWithTag("Polix").GetComponent(typeof(Polix));
		animator = GetComponentsInChildren <Animator> ();
	}
	
	void FixedUpdate ()
	{
		if(player.gameover == false) {
			ThrusterRotate ();
		}
		else {
			animator[0].SetTrigger ("GameOver");
			animator[1].SetTrigger ("GameOver");
		}
	}


	void ThrusterRotate() {
		if(player.score >= 4000 && angle < 180) {
				angle += 90 * Time.deltaTime;
		}
			
		// Anything past 179 snaps to exactly 180, so the >= 180 check passes despite overshoot
		// between steps.
		if(angle > 179)
			angle = 180;
			
		if(angle >= 180 && player.speed == false) {
			player.speed = true;
			animator[0].SetTrigger("SpeedUp");
			animator[1].SetTrigger("SpeedUp");
		}
			
		transform.rotation = Quaternion.Euler(0, 0, angle);

	}
}
