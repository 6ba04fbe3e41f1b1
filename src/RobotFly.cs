/*
 * Handles hits on a flying robot enemy; every hit below spawns a blast and destroys the robot. A
 * Bullet, a PowerBullet or the power shield adds lightning points to the Polix and shows a points
 * popup. A regular Bullet is also consumed and pays double while the ScoreBoard multiplier is on.
 * Touching the Polix costs it 2 health.
 */
using UnityEngine;

public class RobotFly : MonoBehaviour
{
	private Polix player;
	private ScoreBoard player2;
	
	public GameObject Blast;
	private GameObject Blast_Clone;

	public GameObject PointsText;
	public GameObject PointsText2X;
	private GameObject PointsTextClone;

	// Use this for initialization
	void Start ()
	{
		player2 = (ScoreBoard)GameObject.FindGameObjectWithTag("ScoreBoard").GetComponent(typeof(ScoreBoard));
	}

	void FixedUpdate ()
	{
		// The Polix is looked up in the physics step and again while the reference is still null,
		// rather than in Start.
		if(player == null)
			player = (Polix)GameObject.FindGameObjectWithTag("Polix").GetComponent(typeof(Polix));
	}
	
	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.gameObject.tag == "Bullet") {

			Blast_Clone = (GameObject)Instantiate (Blast, this.gameObject.transform.position, Quaternion.identity);

			// With the 2X multiplier, a regular bullet hit is worth 40 points and shows the 2X
			// popup instead of 20.
			if(!player2.multiplier) {
				player.lightningPoints += 20;
				PointsTextClone = (GameObject)Instantiate (PointsText, transform.position, Quaternion.identity);
			}
			else {
				player.lightningPoints += 40;
				PointsTextClone = (GameObject)Instantiate (PointsText2X, transform.position, Quaternion.identity);
			}

			Destroy (col.gameObject);
			Destroy (this.gameObject);
		}

		// PowerBullets are not destroyed here and do not get the multiplier; only the robot is
		// removed.
		if (col.gameObject.tag == "PowerBullet") {

			Blast_Clone = (GameObject)Instantiate (Blast, this.gameObject.transform.position, Quaternion.identity);

			player.lightningPoints += 20;
			PointsTextClone = (GameObject)Instantiate (PointsText, transform.position, Quaternion.identity);

			Destroy (this.gameObject);
		}
		if (col.gameObject.tag == "Polix") {
			
			Blast_Clone = (GameObject)Instantiate (Blast, this.gameObject.transform.position, Quaternion.identity);
			
			player.health -= 2;
			Destroy (this.gameObject);
		}

		if (col.gameObject.tag == "PowerShield") {

			Blast_Clone = (GameObject)Instantiate (Blast, this.gameObject.transform.position, Quaternion.identity);
			
			player.lightningPoints += 20;
			PointsTextClone = (GameObject)Instantiate (PointsText, transform.position, Quaternion.identity);
			
			Destroy (this.gameObject);
		}
	}
}
