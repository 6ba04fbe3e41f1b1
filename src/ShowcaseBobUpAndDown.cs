/*
 * Bobs the object between y -12 and -8 at 20 units per second, reversing at each bound.
 */
using UnityEngine;

public class ShowcaseBobUpAndDown : MonoBehaviour
{
	private Vector3 bobVel;

	// Use this for initialization
	void Start ()
	{
		bobVel.y = 20;
	}
	
	void FixedUpdate ()
	{
		if(transform.position.y <= -12) {
			bobVel.y = 20;
		}
		else if(transform.position.y  >= -8) {
			bobVel.y = -20;
		}
		transform.position += bobVel * Time.deltaTime; 
	}
}
