/*
 * A pickup that, when the player or its power shield touches it, refills the Polix energy and
 * spawns two twinkle effects before removing itself.
 */
using UnityEngine;

public class BlueBattery : MonoBehaviour {

    Polix player;
    Vector3 pos;

    public GameObject BlueTwinkle;
    GameObject BlueTwinkleClone;

    // Use this for initialization
    void Start ()
    {
        player = (Polix)GameObject.FindGameObjectWithTag("Polix").GetComponent(typeof(Polix));
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Polix" || collision.gameObject.tag == "PowerShield")
        {
            // Energy is reset to 100 only if it is still above zero.
            if (player.energy > 0)
            {
                player.energy = 100;
            }

            pos = collision.gameObject.transform.position;
            BlueTwinkleClone = Instantiate(BlueTwinkle, pos, Quaternion.identity);
            // The second twinkle is offset 7 units right and up from the first.
            pos.x += 7;
            pos.y += 7;
            BlueTwinkleClone = Instantiate(BlueTwinkle, pos, Quaternion.identity);

            Destroy(this.gameObject);
        }
    }
}
