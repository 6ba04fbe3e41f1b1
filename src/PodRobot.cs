/*
 * An enemy pod that drifts at a set velocity, fires about once a second when within 140 units
 * ahead of the camera, and takes damage from the player's bullets, shield and body. Each fixed
 * step, FixedUpdate finds the Polix player if it has not yet been found, then runs Health,
 * Movement, Shoot and DestroyPod in that order. The ScoreBoard found in Start supplies the
 * multiplier, power-shield and freeze flags that change scoring, contact damage and whether the
 * pod moves or fires. A kill adds points to the player's lightningPoints, spawns floating points
 * text and starts a timed chain of blasts before the pod removes itself.
 */
using UnityEngine;

public class PodRobot : MonoBehaviour
{
	public float health;
	public GameObject Smoke;
	private GameObject SmokeClone;
	public GameObject Blast_1;
	private GameObject Blast_1_Clone;
	public GameObject Blast_2;
	private GameObject Blast_2_Clone;
	public GameObject Blast_3;
	private GameObject Blast_3_Clone;
	public GameObject Bullet;
	private GameObject BulletClone;
	public GameObject PointsText;
	public GameObject PointsText2X;
	private GameObject PointsTextClone;

	private float smokeSpawnTime;
	private float deathTime;
	public Animator[] animator;
	/// <summary>
	/// Death stage counter read by Health: 0 is intact, 1 is set once health falls to 20 or below,
	/// and 2 to 4 mark the death blasts already spawned.
	/// </summary>
	private int blastCount;
	private Polix player;
	public Vector3 podVelocity;
	private float shootTime;
	private ScoreBoard player2;

	void Start ()
	{
		shootTime = 0;
		health = 60;
		deathTime = 0;
		animator = GetComponentsInChildren<Animator>();
		// OnTriggerEnter2D, Movement and Shoot read player2 without a null check, so this lookup
		// must run before them.
		player2 = (ScoreBoard)GameObject.FindGameObjectWithTag("ScoreBoard").GetComponent(typeof(ScoreBoard));
	}

	void FixedUpdate ()
	{
		if(player == null)
		{
			player = (Polix)GameObject.FindGameObjectWithTag("Polix").GetComponent(typeof(Polix));
		}
		Health();
		Movement();
		Shoot();
		DestroyPod();
	}

	void OnTriggerEnter2D (Collider2D col)
	{
		// The health > 0 test makes a dead pod ignore further hits, so a kill is scored only once;
		// from 60, the third bullet takes health 40, 20, 0 and awards 200, or 400 under the
		// multiplier.
		if(col.gameObject.tag == "Bullet" && health > 0)
		{
			health -= 20;
			Blast_1_Clone = (GameObject)Instantiate(Blast_1, col.gameObject.transform.position, Quaternion.identity);

			if(health <= 0)
			{
				if(!player2.multiplier)
				{
					player.lightningPoints += 200;
					PointsTextClone = (GameObject)Instantiate(PointsText, transform.position, Quaternion.identity);
				}
				else
				{
					player.lightningPoints += 400;
					PointsTextClone = (GameObject)Instantiate(PointsText2X, transform.position, Quaternion.identity);
				}
			}
			Destroy(col.gameObject);
		}
		// A power bullet deals 40, so health goes 60, 20, then -20 on the second hit.
		if(col.gameObject.tag == "PowerBullet" && health > 0)
		{
			health -= 40;
			Blast_1_Clone = (GameObject)Instantiate(Blast_1, col.gameObject.transform.position, Quaternion.identity);

			if(health <= 0)
			{
				player.lightningPoints += 200;
				PointsTextClone = (GameObject)Instantiate(PointsText, transform.position, Quaternion.identity);
			}
			Destroy(col.gameObject);
		}
		// The shield deals 60, which kills a full-health pod on contact, with one blast at the pod
		// and one at its blast point.
		if(col.gameObject.tag == "PowerShield" && health > 0)
		{
			Blast_2_Clone = (GameObject)Instantiate(Blast_2, gameObject.transform.position, Quaternion.identity);
			Blast_2_Clone = (GameObject)Instantiate(Blast_2, GameObject.Find("PodRobotBlastPoint_1").transform.position, Quaternion.identity);
			health -= 60;
			player.lightningPoints += 200;
			PointsTextClone = (GameObject)Instantiate(PointsText, transform.position, Quaternion.identity);
		}
		// Without a shield, touching the player sets the player's health to 0, and the pod itself
		// loses 20.
		if(col.gameObject.tag == "Polix" && health > 0 && !player2.powerShield)
		{
			player.health = 0;
			Blast_2_Clone = (GameObject)Instantiate(Blast_2, col.gameObject.transform.position, Quaternion.identity);
			health -= 20;
		}
	}

	/// <summary>
	/// A pod at 0 or below with blastCount 0 fails the first test and falls into the health ≤ 20
	/// branch, which sets blastCount to 1; from the next step the death timeline runs. Because the
	/// stages are else-ifs, at most one stage fires per step: blast at PodRobotBlastPoint_0 at
	/// once, then at the centre once deathTime reaches 0.2, at PodRobotBlastPoint_1 at 0.4, and the
	/// pod is destroyed at 0.6.
	/// </summary>
	void Health()
	{
		if(health <= 0 && blastCount > 0)
		{
			if(deathTime >= 0.6f)
			{
				Destroy(gameObject);
			}
			else if(deathTime >= 0.4f && blastCount == 3)
			{
				Blast_2_Clone = (GameObject)Instantiate(Blast_2, GameObject.Find("PodRobotBlastPoint_1").transform.position, Quaternion.identity);
				blastCount = 4;
			}
			else if(deathTime >= 0.2f && blastCount == 2)
			{
				Blast_2_Clone = (GameObject)Instantiate(Blast_2, transform.position, Quaternion.identity);
				blastCount = 3;
			}
			else if(deathTime >= 0f && blastCount == 1)
			{
				Blast_2_Clone = (GameObject)Instantiate(Blast_2, GameObject.Find("PodRobotBlastPoint_0").transform.position, Quaternion.identity);
				blastCount = 2;
			}
			deathTime += Time.deltaTime;
		}
		else if(health <= 20)
		{
			if(blastCount == 0)
			{
				Blast_2_Clone = (GameObject)Instantiate(Blast_2, transform.position, Quaternion.identity);
				animator[3].SetTrigger("Crack");
				animator[4].SetTrigger("Crack");
				blastCount = 1;
			}
			// While the pod is damaged but alive, smoke spawns every 0.5 seconds.
			if(smokeSpawnTime <= 0)
			{
				smokeSpawnTime = 0.5f;
				SmokeClone = (GameObject)Instantiate(Smoke, GameObject.Find("PodRobotSmokeSpawnPoint").transform.position, Quaternion.identity);
			}
			smokeSpawnTime -= Time.deltaTime;
		}
		else if(health <= 40)
		{
			animator[5].SetTrigger("Crack");
		}
	}

	void Movement()
	{
		if(!player2.freezeEnemy)
		{
			transform.position += podVelocity * Time.deltaTime;
		}
	}

	void Shoot()
	{
		// The timer keeps counting down even when the pod cannot fire, so the pod shoots as soon
		// as it is in range, alive and unfrozen, then waits 1 second.
		if(transform.position.x < GameObject.FindGameObjectWithTag("MainCamera").transform.position.x + 140f && shootTime <= 0 && health > 0 && !player2.freezeEnemy)
		{
			BulletClone = (GameObject)Instantiate(Bullet, GameObject.Find("PodRobotBulletSpawnPoint").transform.position, Quaternion.identity);
			shootTime = 1f;
		}
		shootTime -= Time.deltaTime;
	}

	void DestroyPod()
	{
		// Removes the pod once the player is more than 60 units past it.
		if(player.transform.position.x > transform.position.x + 60)
		{
			Destroy(gameObject);
		}
	}
}
