/*
 * Explosion effect that keeps the offset from the player it was spawned at, following the ship
 * every fixed step. It plays its sound when sound is enabled and destroys itself after 2 seconds.
 */
using UnityEngine;

public class PolixBlast : MonoBehaviour
{
	private Polix player;
	private Vector3 blastVel;
	private Vector3 offset;
	private float lifeTime;

	void Start ()
	{
		lifeTime = 2f;
		player = (Polix)GameObject.FindGameObjectWithTag("Polix").GetComponent(typeof(Polix));
		offset = transform.position - player.transform.position;

		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			GetComponent<AudioSource>().Play();
		}
	}

	void FixedUpdate ()
	{
		blastVel = player.Polix_Velocity;
		transform.position = player.transform.position + offset;
		if(lifeTime <= 0)
		{
			Destroy(gameObject);
		}
		lifeTime -= Time.deltaTime;
	}
}
