/*
 * Pod shot that moves with its PodRobot's current podVelocity unless the ScoreBoard freezes
 * enemies. It is destroyed after 2 seconds, a countdown that keeps running while frozen.
 */
using UnityEngine;

public class PodBlast : MonoBehaviour {

	PodRobot player;
	ScoreBoard player2;
	public Vector3 blastVel;
	float lifeTime;

	// Use this for initialization
	void Start () {
		player = (PodRobot)GameObject.FindGameObjectWithTag ("PodRobot").GetComponent(typeof (PodRobot));
		player2 = (ScoreBoard)GameObject.FindGameObjectWithTag ("ScoreBoard").GetComponent(typeof (ScoreBoard));
		lifeTime = 2f;
		if (PlayerPrefs.GetInt("Sound") == 0) {
			GetComponent<AudioSource>().Play();
		}
	}

	void FixedUpdate () {
		if (!player2.freezeEnemy) {
			blastVel = player.podVelocity;
			transform.position += blastVel*Time.deltaTime;
		}
		if (lifeTime <= 0) {
			Destroy (gameObject);
		}
		lifeTime -= Time.deltaTime;
	}
}
