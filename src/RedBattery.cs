/*
 * Pickup that drains 20 energy from the Polix when the Polix or the power shield touches it, then
 * spawns two red twinkles and removes itself.
 */
using UnityEngine;

public class RedBattery : MonoBehaviour
{
	public GameObject RedTwinkle;
	private GameObject RedTwinkleClone;

	private Polix player;
	
	private Vector3 pos;

	// Use this for initialization
	void Start ()
	{
		player = (Polix)GameObject.FindGameObjectWithTag("Polix").GetComponent(typeof(Polix));

	}
	
	// Update is called once per frame
	void Update ()
	{
	}


	void OnTriggerEnter2D(Collider2D collision)
	{
		if(collision.gameObject.tag == "Polix" || collision.gameObject.tag == "PowerShield") {
			if(player.energy > 0) {
				// Energy is clamped so it never goes below zero: 15 becomes 0, and 35 becomes 15.
				if(player.energy <= 20) {
					player.energy = 0;
				}
				else {
					player.energy -= 20;
				}
			}
			pos = collision.gameObject.transform.position;
			RedTwinkleClone = (GameObject)Instantiate (RedTwinkle, pos, Quaternion.identity);
			pos.x += 7;
			pos.y += 7;
			RedTwinkleClone = (GameObject)Instantiate (RedTwinkle, pos, Quaternion.identity);
			Destroy(gameObject);
		}
	}
}
