/*
 * Scrolls this rank display along the background, keeping its x relative to BackgroundSegment_3.
 * The spawner's count picks an animator rank and the matching start offset and right-hand limit.
 * The display creeps right until it passes the limit or gets more than 325 units ahead of Polix,
 * then snaps back to the start offset.
 */
using UnityEngine;

public class LED_Screen : MonoBehaviour {

	EnemySpawner player;
	Polix player2;
	Animator animator;
	Vector3 vel , pos;
	int countFrame;
	float limit, offset;

	// Use this for initialization
	void Start () {
		player = (EnemySpawner)GameObject.Find("BackgroundSegment_3").GetComponent(typeof(EnemySpawner));
		animator = transform.GetComponent<Animator>();
		pos.y = transform.position.y;
		offset = 589.5f;
		vel.x = 2f;
		limit = 778.5f;
	}

	void FixedUpdate () {
		if (player2 == null) {
			player2 = (Polix)GameObject.FindGameObjectWithTag("Polix").GetComponent(typeof(Polix));
		}
		// Thresholds are checked highest first, so a count of 5 gives Pro with offset 589.5 and
		// limit 776.5. Counts of 0 or 1 keep the current values, and the trigger is re-set every
		// step.
		if (player.GetCount () > 9) {
			offset = 577.5f;
			limit = 790.5f;
			animator.SetTrigger ("Hacker");
		}
		else if (player.GetCount () > 6) {
			offset = 575.5f;
			limit = 790.5f;
			animator.SetTrigger ("Legend");
		}
		else if (player.GetCount () > 3) {
			offset = 589.5f;
			limit = 776.5f;
			animator.SetTrigger ("Pro");
		}
		else if (player.GetCount () > 1) {
			offset = 593.5f;
			limit = 778.5f;
			animator.SetTrigger ("Meh");
		}
		// It moves 2 units on even steps only, which averages 1 unit per physics step.
		if (transform.position.x - GameObject.Find ("BackgroundSegment_3").transform.position.x <= limit && countFrame%2 == 0) {
			transform.position += vel;
		} else if (transform.position.x - GameObject.Find ("BackgroundSegment_3").transform.position.x > limit || transform.position.x - player2.transform.position.x > 325f) {
			pos.x = offset + GameObject.Find ("BackgroundSegment_3").transform.position.x;
			transform.position = pos;
		}
		countFrame ++;
	}

}
