/*
 * Moves a player bullet forward for 2.5 seconds, then destroys it; on touching a
 * "HighFloorUpSlope" object it spawns a blast and is destroyed at once.
 */
using UnityEngine;

public class BulletLife : MonoBehaviour {

    Vector3 bulletVel;
    public GameObject Blast;
    GameObject Blast_Clone;

    Polix player;

    float lifeTime = 2.5f;

    // Use this for initialization
    void Start ()
    {
        player = (Polix)GameObject.FindGameObjectWithTag("Polix").GetComponent(typeof(Polix));

        // Speed is the player's x velocity plus 120, with a floor of 210: at 100 it is 220, at 90
        // or below it is 210, which matches 90 + 120.
        if(player.Polix_Velocity.x > 90)
        {
            bulletVel.x = player.Polix_Velocity.x + 120f;
        }
        else
        {
            bulletVel.x = 210f;
        }
    }

    void FixedUpdate()
    {
        if(lifeTime <= 0)
        {
            Destroy(this.gameObject);
        }

        lifeTime -= Time.deltaTime;

        this.transform.position += bulletVel * Time.deltaTime;

    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "HighFloorUpSlope")
        {
            Blast_Clone = Instantiate(Blast, this.transform.position, Quaternion.identity);
            Destroy(this.gameObject);
        }
    }
}
