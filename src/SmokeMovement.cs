/*
 * Smoke puff with a random integer velocity, 10 to 19 upward and -5 to 14 sideways, which destroys
 * itself after 2 seconds.
 */
using UnityEngine;

public class SmokeMovement : MonoBehaviour
{
	private Vector3 smokeVelocity;
	
	private float smokeLife;

	// Use this for initialization
	void Start ()
	{
		smokeLife = 2;

		smokeVelocity.y = Random.Range (10, 20);
		smokeVelocity.x = Random.Range (-5, 15);
	}
	
	void FixedUpdate ()
	{
		smokeLife -= Time.deltaTime;
		transform.position += smokeVelocity * Time.deltaTime;

		if(smokeLife <= 0)
			Destroy(gameObject);
	}
}
