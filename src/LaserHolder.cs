/*
 * Resolves a laser's collisions. Hitting Polix costs 10 health, sets laserHitCount and vibrates
 * when the Vibrate pref is 0. A power shield absorbs the laser without damage. A plain bullet is
 * destroyed with a small blast while the laser survives, and a power bullet destroys both. Every
 * case except Bullet removes the laser by destroying this object's parent.
 */
using UnityEngine;

public class LaserHolder : MonoBehaviour {

	Polix player;
	public GameObject Blast, SmallBlast;
	GameObject Blast_Clone;

	// Use this for initialization
	void Start () {
	
	}

	void FixedUpdate () {
		// Polix is looked up each step until found, since it can appear after this laser starts.
		if (player == null) {
			player = (Polix)GameObject.FindGameObjectWithTag("Polix").GetComponent(typeof (Polix));
		}
	}
	
	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.tag == "Polix") {
			if (PlayerPrefs.GetInt("Vibrate") == 0) {
				Handheld.Vibrate();
			}
			player.health -= 10f;
			player.laserHitCount = 1;
			Blast_Clone = (GameObject)Instantiate (Blast, gameObject.transform.position, Quaternion.identity);
			Destroy(transform.parent.gameObject);
		}
		if (col.gameObject.tag == "PowerShield") {
			Blast_Clone = (GameObject)Instantiate (Blast, gameObject.transform.position, Quaternion.identity);
			Destroy(transform.parent.gameObject);
		}
		if (col.gameObject.tag == "Bullet") {
			Blast_Clone = (GameObject)Instantiate (SmallBlast, col.gameObject.transform.position, Quaternion.identity);
			Destroy(col.gameObject);
		}
		if (col.gameObject.tag == "PowerBullet") {
			Blast_Clone = (GameObject)Instantiate (Blast, gameObject.transform.position, Quaternion.identity);
			Destroy(col.gameObject);
			Destroy(transform.parent.gameObject);
		}
	}
}
