/*
 * Drives the shield power-up object. It starts behind the Polix and flies forward faster than the
 * Polix until it reaches the Polix's x. Then it sticks to the Polix, plays its set animation,
 * emits sparks and destroys PodBullets it touches. When the ScoreBoard's powerShield flag turns
 * off, it drifts back and destroys itself, clearing shieldInBackground. ScoreBoard checks that
 * flag before it spawns another shield.
 */
using UnityEngine;

public class PolixShield : MonoBehaviour
{
	public GameObject Sparks;
	private GameObject SparksClone;
	
	public GameObject SmallBlast;
	private GameObject SmallBlastClone;

	private float sparkTime;

	private Vector3 vel;
	private Vector3 pos;
	
	private Polix player;
	private ScoreBoard player2;

	public bool positionSet;
	public Animator[] animator;

	private float moveBack;

	// Use this for initialization
	void Start ()
	{
		animator = GetComponentsInChildren <Animator> ();
		player = (Polix)GameObject.FindGameObjectWithTag("Polix").GetComponent(typeof(Polix));
		player2 = (ScoreBoard)GameObject.FindGameObjectWithTag("ScoreBoard").GetComponent(typeof(ScoreBoard));
		player2.shieldInBackground = true;
		// The shield chases at 60 units per second faster than the Polix, so it catches up from a
		// start 80 units behind.
		vel.x = player.Polix_Velocity.x + 60;
		positionSet = false;
		sparkTime = 0.3f;
		pos = player.transform.position;
		pos.x -= 80;

		moveBack = 0;

	}

	void FixedUpdate() {
		if(transform.position.x >= player.transform.position.x) {
			positionSet = true;
		}
		if(!player2.powerShield) {
			// moveBack grows by one each physics step, so the trailing offset keeps increasing.
			// The shield is destroyed once it lags more than 50 units, which takes 51 steps after
			// the power-up ends.
			moveBack++;
			pos.y = player.transform.position.y;
			pos.x = player.transform.position.x - moveBack;
			transform.position = pos;
			positionSet = false;
			if(pos.x < player.transform.position.x - 50)
			{
				player2.shieldInBackground = false;
				Destroy(gameObject);
			}
		}
		else if(positionSet && player2.powerUpTime >= 0f) {
			transform.position = player.transform.position;
			
			animator[0].SetTrigger("Set");
			animator[1].SetTrigger("Set");
			animator[2].SetTrigger("Set");
			animator[3].SetTrigger("Set");
			animator[4].SetTrigger("Set");
			
			// Two sparks are spawned every 0.3 seconds, at the scene objects named SparkPoint_0
			// and SparkPoint_1.
			if(sparkTime <= 0) {
				SparksClone = (GameObject)Instantiate (Sparks, GameObject.Find ("SparkPoint_0").transform.position, Quaternion.identity);
				SparksClone = (GameObject)Instantiate (Sparks, GameObject.Find ("SparkPoint_1").transform.position, Quaternion.identity);
				
				sparkTime = 0.3f;
			}
			sparkTime -= Time.deltaTime;
		}
		else {
			vel.x = player.Polix_Velocity.x + 60;
			pos.y = player.transform.position.y;
			pos.x += vel.x * Time.deltaTime;
			transform.position = pos;
		}
	}
	
	void OnTriggerEnter2D (Collider2D col)
	{
		// An enemy PodBullet is destroyed on contact, leaving a small blast where it hit.
		if (col.gameObject.tag == "PodBullet") {
			SmallBlastClone = (GameObject)Instantiate (SmallBlast, col.gameObject.transform.position, Quaternion.identity);
			Destroy (col.gameObject);
		}
	}
}
