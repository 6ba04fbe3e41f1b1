/*
 * Spark effect that moves with the Polix velocity plus 5 to the right and 5 down, and destroys
 * itself after 0.3 seconds.
 */
using UnityEngine;

public class ShieldSparks : MonoBehaviour
{
	Polix player;
	
	Vector3 vel;
	
	float destroyTime = 0.3f;
	
	// Use this for initialization
	void Start ()
	{
		player = (Polix)GameObject.FindGameObjectWithTag("Polix").GetComponent(typeof(Polix));
	}
	
	void FixedUpdate ()
	{
		vel.y = player.Polix_Velocity.y - 5;
		vel.x = player.Polix_Velocity.x + 5;
		
		destroyTime -= Time.deltaTime;
		
		if(destroyTime <= 0) {
			Destroy (gameObject);
		}
		
		transform.position += vel * Time.deltaTime;
	}
}
