/*
 * Pickup that, when touched by the player or its shield, tops up the player's energy, spawns two
 * twinkle effects and destroys itself.
 */
using UnityEngine;

public class GreenBattery : MonoBehaviour {

    public GameObject GreenTwinkle;
    private GameObject GreenTwinkleClone;

    private Polix player;

    private Vector3 pos;

    // Use this for initialization
    void Start()
    {
        player = (Polix)GameObject.FindGameObjectWithTag("Polix").GetComponent(typeof(Polix));
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Polix" || collision.gameObject.tag == "PowerShield")
        {
            // Empty energy is not refilled; otherwise 30 is added, capped at 100, so 80 becomes
            // 100 and 40 becomes 70.
            if (player.energy > 0) {
            if (player.energy >= 70)
                player.energy = 100;
            else
                player.energy += 30;
            }
            pos = collision.gameObject.transform.position;
            GreenTwinkleClone = (GameObject)Instantiate(GreenTwinkle, pos, Quaternion.identity);
            // The second twinkle sits 7 units up and right of the first.
            pos.x += 7;
            pos.y += 7;
            GreenTwinkleClone = (GameObject)Instantiate(GreenTwinkle, pos, Quaternion.identity);
            Destroy(gameObject);
        }
    }
}
