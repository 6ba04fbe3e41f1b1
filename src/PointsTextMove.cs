/*
 * Floating score text that rises faster each fixed step (vertical speed starts at 30 and gains 7
 * per step). It copies the player's horizontal velocity so it keeps pace with the player, and
 * destroys itself above y = 90.
 */
using UnityEngine;

public class PointsTextMove : MonoBehaviour
{
	private Vector3 vel;
	private float acc;
	private Polix player;

	void Start ()
	{
		vel.y = 30;
		acc = 7;
		player = (Polix)GameObject.FindGameObjectWithTag("Polix").GetComponent(typeof(Polix));
	}

	void FixedUpdate ()
	{
		vel.y += acc;
		vel.x = player.Polix_Velocity.x;
		transform.position += vel * Time.deltaTime;
		if(transform.position.y > 90)
		{
			Destroy(gameObject);
		}
	}
}
