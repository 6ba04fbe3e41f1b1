/*
 * Hazard trigger that, on touching the player (tagged "Polix"), may vibrate, spawns three blast
 * effects, sets the player's hit count, takes 20 health and sets its Gravity to -100, then
 * destroys its parent; a "PowerShield" touch does the same without vibration or damage.
 */
using UnityEngine;

public class Gravity : MonoBehaviour {

    public GameObject Blast_1;
    private GameObject Blast_Clone_1;

    public GameObject Blast_2;
    private GameObject Blast_Clone_2;

    public GameObject Blast_3;
    private GameObject Blast_Clone_3;

    private Polix player;

	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
        // The player is found by tag once and then cached, so the scene is not searched on every
        // physics step.
        if (player == null)
        {
            player = (Polix)GameObject.FindGameObjectWithTag("Polix").GetComponent(typeof(Polix));
        }
	}

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Polix")
        {
            // A stored Vibrate value of 0 turns vibration on, and an unset key also reads as 0.
            if (PlayerPrefs.GetInt("Vibrate") == 0)
                Handheld.Vibrate();

            Vector3 FirstParticle = transform.position;
            // The player blasts land at offset (-20, +5), then (+17, +7) from the trigger, then at
            // its centre.
            FirstParticle.x -= 20;
            FirstParticle.y += 5;
            Blast_Clone_1 = (GameObject)Instantiate(Blast_1, FirstParticle, Quaternion.identity);

            FirstParticle.x += 37;
            FirstParticle.y += 2;
            Blast_Clone_1 = (GameObject)Instantiate(Blast_1, FirstParticle, Quaternion.identity);

            Blast_Clone_1 = (GameObject)Instantiate(Blast_1, gameObject.transform.position, Quaternion.identity);

            player.laserHitCount = 1;
            player.health -= 20;
            player.Gravity = -100;
            // Destroying the parent removes the whole hazard, so it cannot trigger again.
            Destroy(transform.parent.gameObject);
        }
        if (col.gameObject.tag == "PowerShield")
        {
            Vector3 FirstParticle = transform.position;
            FirstParticle.x -= 10;
            FirstParticle.y += 5;
            Blast_Clone_1 = (GameObject)Instantiate(Blast_1, FirstParticle, Quaternion.identity);

            FirstParticle.x += 17;
            FirstParticle.y-= 8;
            Blast_Clone_1 = (GameObject)Instantiate(Blast_1, FirstParticle, Quaternion.identity);

            Blast_Clone_1 = (GameObject)Instantiate(Blast_1, gameObject.transform.position, Quaternion.identity);

            player.Gravity = -100;
            Destroy(transform.parent.gameObject);
        }
    }
}
