/*
 * Pickup that, on touching Polix or its power shield, adds to Polix's lightning count and points.
 * It spawns a floating points label and a twinkle effect, then removes itself. The ScoreBoard
 * multiplier flag chooses between the 20-point and the doubled 40-point version.
 */
using UnityEngine;

public class Lightning : MonoBehaviour {

	public GameObject PointsText, PointsText2X;
	GameObject PointsTextClone;
	private Polix player;
	private ScoreBoard player2;
	private Vector3 pos;
	public GameObject YellowTwinkle;
	private GameObject YellowTwinkleClone;

	// Use this for initialization
	void Start () {
		player2 = (ScoreBoard)GameObject.FindGameObjectWithTag ("ScoreBoard").GetComponent(typeof (ScoreBoard));
	}

	void FixedUpdate () {
		if (player == null) {
			player = (Polix)GameObject.FindGameObjectWithTag("Polix").GetComponent(typeof (Polix));
		}
	}

	void OnTriggerEnter2D(Collider2D collision) {
		if ((collision.gameObject.tag == "Polix") || (collision.gameObject.tag == "PowerShield")) {
			player.lightningCount++;
			if (!player2.multiplier) {
				player.lightningPoints += 20;
				PointsTextClone = (GameObject)Instantiate (PointsText, transform.position, Quaternion.identity);
			}
			else {
				player.lightningPoints += 40;
				PointsTextClone = (GameObject)Instantiate (PointsText2X, transform.position, Quaternion.identity);
			}
			// Destroy takes effect at the end of the frame, so the position read on the next line
			// is still valid.
			Destroy(gameObject);
			YellowTwinkleClone = (GameObject)Instantiate (YellowTwinkle, gameObject.transform.position, Quaternion.identity);
		}
	}
}
