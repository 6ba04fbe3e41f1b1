/*
 * An enemy that bobs up and down and reacts to hits. A bullet or power bullet makes it drop a
 * battery, leave a blast and jump 500 units up out of play; touching the player costs 15 health,
 * and touching the shield only blasts. It destroys itself once the player is more than 50 units
 * ahead.
 */
using UnityEngine;

public class DropBattery : MonoBehaviour
{
    public GameObject Battery_Green;
    public GameObject Battery_Blue;
    public GameObject Battery_Red;

    GameObject BatteryClone;

    public GameObject Blast;
    GameObject Blast_Clone;
    
    public Vector3 droneVelocity;
    float droneAcc;

    int rand;

    Vector3 spawnPoint;

    Polix player;

    ScoreBoard player2;

    // Use this for initialization
    void Start()
    {
        droneVelocity.y = 40;

        player2 = (ScoreBoard)GameObject.FindGameObjectWithTag("ScoreBoard").GetComponent(typeof(ScoreBoard));
    }

    void FixedUpdate()
    {
        // The player is looked up lazily on the first physics step rather than in Start.
        if(player == null)
        {
            player = (Polix)GameObject.FindGameObjectWithTag("Polix").GetComponent(typeof(Polix));
        }

        if (!player2.freezeEnemy)
        {
            // Acceleration flips at ±40 and velocity is clamped there, so it swings smoothly
            // between -40 and 40; at 300 units per second squared a swing takes about 0.27
            // seconds.
            if (droneVelocity.y >= 40)
            {
                droneAcc = -300f;
            }
            if (droneVelocity.y <= -40)
            {
                droneAcc = 300f;
            }

            if (droneVelocity.y > 39)
            {
                droneVelocity.y = 40;
            }
            if (droneVelocity.y < -39)
            {
                droneVelocity.y = -40;
            }

            droneVelocity.y += droneAcc * Time.deltaTime;

            this.transform.position += droneVelocity * Time.deltaTime;
        }

        // Runs even while enemies are frozen.
        if(player.transform.position.x > this.transform.position.x + 50)
        {
            Destroy(this.gameObject);
        }
    }



    private void OnTriggerEnter2D(Collider2D collision)
    {
        Vector3 targetVec = this.transform.position;

        if (collision.gameObject.tag == "Bullet")
        {
            spawnPoint = this.transform.position;
            // Random.Range with integers excludes 10, giving 0 to 9: values 0 to 7 (8 in 10) drop
            // green and 8 or 9 drop blue, while a "Drone"-tagged enemy always drops red.
            rand = Random.Range(0, 10);

            if(this.gameObject.tag == "Drone")
            {
                //RED BATTERY
                BatteryClone = Instantiate(Battery_Red, spawnPoint, Quaternion.identity);
            }
            else if(rand >= 0 && rand <= 7)
            {
                //GREEN BATTERY
                BatteryClone = Instantiate(Battery_Green, spawnPoint, Quaternion.identity);
            }
            else
            {
                //BLUE BATTERY
                BatteryClone = Instantiate(Battery_Blue, spawnPoint, Quaternion.identity);
            }


            Blast_Clone = Instantiate(Blast, spawnPoint, Quaternion.identity);

            // The enemy is moved up 500 units instead of being destroyed, and is later removed by
            // the distance check in FixedUpdate.
            targetVec.y += 500;

            this.transform.position = targetVec;

            // Only a plain bullet is consumed; a power bullet passes on.
            Destroy(collision.gameObject);
        }

        if (collision.gameObject.tag == "PowerBullet")
        {
            spawnPoint = this.transform.position;
            rand = Random.Range(0, 10);

            if (this.gameObject.tag == "Drone")
            {
                //RED BATTERY
                BatteryClone = Instantiate(Battery_Red, spawnPoint, Quaternion.identity);
            }
            else if (rand >= 0 && rand <= 7)
            {
                //GREEN BATTERY
                BatteryClone = Instantiate(Battery_Green, spawnPoint, Quaternion.identity);
            }
            else
            {
                //BLUE BATTERY
                BatteryClone = Instantiate(Battery_Blue, spawnPoint, Quaternion.identity);
            }


            Blast_Clone = Instantiate(Blast, spawnPoint, Quaternion.identity);

            targetVec.y += 500;

            this.transform.position = targetVec;
        }

        if (collision.gameObject.tag == "Polix")
        {
            spawnPoint = this.transform.position;
            Blast_Clone = Instantiate(Blast, spawnPoint, Quaternion.identity);

            // Health is lowered with no lower bound here.
            player.health -= 15f;

            targetVec.y += 500;

            this.transform.position = targetVec;

            // Vibrates when the "Vibrate" preference is 0, which is also its default when unset.
            if(PlayerPrefs.GetInt("Vibrate") == 0)
            Handheld.Vibrate();
        }

        if (collision.gameObject.tag == "PowerShield")
        {
            spawnPoint = this.transform.position;
            Blast_Clone = Instantiate(Blast, spawnPoint, Quaternion.identity);

            targetVec.y += 500;

            this.transform.position = targetVec;
        }
    }

}
