/*
 * The player ship: thrust from the Space key or the thrust button fights gravity, and shooting
 * with the A key or the shoot button spends energy. Trigger contacts change floor limits, gravity,
 * health and bonus points. Nothing runs until no object tagged TapToPlay remains. After that,
 * FixedUpdate runs Movement, Boundaries, Score, Energy, Health, SpeedIncrease and GameOver in that
 * order, while Update handles shooting. Energy or health reaching zero sets gameover; the ship
 * then slows to a stop, its score enters a three-entry high-score table in PlayerPrefs, and crash
 * effects play. ScoreBoard flags for the power shield, power bullet and multiplier alter most of
 * these rules.
 */
using UnityEngine;

public class Polix : MonoBehaviour
{
	public Vector3 Polix_Velocity;
	public float Polix_Acceleration;
	public float Gravity;
	public Animator[] animator;
	public GameObject Bullet;
	public GameObject BulletClone;
	public GameObject PowerBullet;
	public GameObject PowerBulletClone;
	public GameObject Spark;
	private GameObject SparkClone;
	public GameObject LaserHit;
	private GameObject LaserHitClone;
	public GameObject Blast;
	private GameObject BlastClone;
	public GameObject SmallBlast;
	private GameObject SmallBlastClone;
	public GameObject Smoke;
	private GameObject SmokeClone;
	public GameObject PowerShield;
	private GameObject PowerShieldClone;
	public GameObject FlawlessLaser;
	private GameObject FlawlessLaserClone;
	public GameObject HighScoreText;
	private GameObject HighScoreTextClone;
	public GameObject FlawlessLaserPoints;
	public GameObject FlawlessLaserPoints2X;
	private GameObject FlawlessLaserPointsClone;

	private Vector3 pos;
	public int score;
	public int lightningCount;
	public int lightningPoints;
	private int startingPoint;
	public float health;
	public float energy;

	public bool speed;
	public bool gameover;
	private bool blast;
	private int blastCount;
	private float smokeSpawnTime;
	private float angle;
	public float lowerBoundary;
	public float upperBoundary;
	private float gameOverBoundary;
	private bool displayHighScore;

	private ScoreBoard player;
	private ThrustScript player2;
	private ShootScript player3;
	public bool gameState;

	private int Pos;
	private bool upSlope;
	private bool downSlope;
	private Vector3 posFix;

	/// <summary>
	/// Set to 0 on entering a laser level (1 with the shield) and to 1 by any laser hit; when the
	/// LaserLevel trigger is left, 0 earns the flawless bonus.
	/// </summary>
	public int laserHitCount;
	public bool laserLevelBegin;
	private Vector3 lasPos;

	/// <summary>
	/// Whole-unit x position from the previous Score call, used to measure forward travel per step.
	/// </summary>
	private int scoreChange;
	private int scoreCount;
	private bool scoreChecked;

	private int adShowCount;
	private string gameID;

	public AudioSource[] Sounds;
	public AudioClip ShootSound;
	public AudioClip FlawlessSound;
	public AudioClip HighScoreSound;
	public AudioClip ThrustSound;
	private float soundTime;
	private bool thrustSound;

	void Start ()
	{
		gameID = "YOUR_GAME_ID";
		gameState = false;
		gameover = false;
		blast = false;
		upSlope = false;
		downSlope = false;
		animator = GetComponentsInChildren<Animator>();
		health = 100f;
		energy = 100f;
		speed = false;
		lowerBoundary = -58f;
		upperBoundary = 68f;
		// Seeding with the starting x means only distance travelled from here is scored.
		scoreChange = (int)transform.position.x;
		player = (ScoreBoard)GameObject.FindGameObjectWithTag("ScoreBoard").GetComponent(typeof(ScoreBoard));
		player2 = (ThrustScript)GameObject.FindGameObjectWithTag("ThrustButton").GetComponent(typeof(ThrustScript));
		player3 = (ShootScript)GameObject.FindGameObjectWithTag("ShootButton").GetComponent(typeof(ShootScript));

		// Counts game-scene starts across sessions in PlayerPrefs; a missing key reads as 0, so
		// the first run stores 1.
		adShowCount = PlayerPrefs.GetInt ("ShowAdInGameScene");
		adShowCount++;
		PlayerPrefs.SetInt("ShowAdInGameScene", adShowCount);

		// True means the thrust sound may start; it turns false while playing so Play is not
		// restarted each step.
		thrustSound = true;
	}

	void Update ()
	{
		if(gameState)
		{
			Shoot ();
		}
	}

	void FixedUpdate ()
	{
		// Once set, gameState is never reset here, so the game keeps running even if a TapToPlay
		// object appears again.
		if(GameObject.FindGameObjectWithTag("TapToPlay") == null && !gameState)
		{
			gameState = true;
		}

		if(gameState)
		{
			Movement ();
			Boundaries (gameover);
			Score ();
			Energy ();
			Health ();
			SpeedIncrease (speed);
			GameOver (gameover);
		}
	}

	void Movement ()
	{
		if (Input.GetKey(KeyCode.Space) || player2.held)
		{
			if(!gameover)
			{
				// Thrust costs 0.07 energy per fixed step, so holding it alone drains 100 energy
				// in about 1429 steps. A stored Sound value of 0 enables audio.
				energy -= 0.07f;
				Polix_Velocity.y += Polix_Acceleration * Time.deltaTime;
				animator[5].SetTrigger("Thrust");	
				
				if(PlayerPrefs.GetInt("Sound") == 0 && thrustSound)
				{
					Sounds[1].Play ();
					thrustSound = false;
				}
			}
			else
			{
				Sounds[1].Stop ();
				thrustSound = true;
			}
		}
		else
		{
			Sounds[1].Stop ();
			thrustSound = true;
		}
			
		// Gravity applies every step, thrusting or not; the gravity films in OnTriggerEnter2D and
		// OnTriggerExit2D change its value.
		Polix_Velocity.y += Gravity * Time.deltaTime;
		transform.position += Polix_Velocity * Time.deltaTime;
	}

	void Boundaries (bool g)
	{
		if(g == false)
		{
			pos = transform.position;
		
			// A top-edge hit pushes the ship down 2, zeroes its vertical speed, makes a spark and
			// costs 1 health, unless the power shield is on.
			if (transform.position.y > upperBoundary && !player.powerShield)
			{
				pos.y -= 2;
				Polix_Velocity.y = 0f;
				transform.position = pos;
				SparkClone = (GameObject)Instantiate(Spark, GameObject.Find("PolixSparkPointTop").transform.position, Quaternion.identity);
				health--;
			}
			else if(transform.position.y > upperBoundary && player.powerShield)
			{
				pos.y -= 2;
				Polix_Velocity.y = 0f;
				transform.position = pos;
			}
			else if (transform.position.y < lowerBoundary && !player.powerShield)
			{
				// At the floor the ship is lifted 2 and bounced with a fifth of its vertical speed
				// reversed, for example -50 becomes 10.
				pos.y += 2;
				Polix_Velocity.y = - Polix_Velocity.y * 0.2f;
				transform.position = pos;
				SparkClone = (GameObject)Instantiate(Spark, GameObject.Find("PolixSparkPointBottom").transform.position, Quaternion.identity);
				health--;
			}
			else if(transform.position.y < lowerBoundary && player.powerShield)
			{
				pos.y += 2;
				Polix_Velocity.y = - Polix_Velocity.y * 0.2f;
				transform.position = pos;
			}

			// On slopes the floor moves by a third of the horizontal distance: at x speed 120 and
			// a 0.02 step, that is 2.4 units, so the floor moves 0.8.
			if(upSlope == true)
			{
				lowerBoundary += 1f*(Polix_Velocity.x * Time.deltaTime)/3f;
			}
			if(downSlope == true)
			{
				lowerBoundary -= 1f*(Polix_Velocity.x * Time.deltaTime)/3f;
			}
		}
	}

	/// <summary>
	/// Runs from Update because GetKeyDown is true only for one frame; the button's shoot flag is
	/// cleared after firing. Only one branch can fire per call, since powerBullet picks the bullet
	/// type, and each shot costs 2 energy.
	/// </summary>
	void Shoot ()
	{
		if ((Input.GetKeyDown(KeyCode.A) || player3.shoot) && !player.powerBullet && !gameover)
		{
			if(PlayerPrefs.GetInt("Sound") == 0){Sounds[0].Play();}
			animator[2].SetTrigger("Shoot");
			BulletClone = (GameObject)Instantiate(Bullet, GameObject.Find("PolixBulletSpawn").transform.position, Quaternion.identity);
			energy -= 2;
			player3.shoot = false;
		}
		
		if ((Input.GetKeyDown(KeyCode.A) || player3.shoot) && player.powerBullet && !gameover)
		{
			if(PlayerPrefs.GetInt("Sound") == 0){Sounds[0].Play();}
			animator[2].SetTrigger("Shoot");
			PowerBulletClone = (GameObject)Instantiate(PowerBullet, GameObject.Find("PolixBulletSpawn").transform.position, Quaternion.identity);
			energy -= 2;
			player3.shoot = false;
		}
	}

	void Score ()
	{
		// Only forward movement in whole units scores, doubled under the multiplier; score is half
		// of scoreCount (integer division) plus lightningPoints. For example, moving from x 100 to
		// 103 adds 3, or 6 with the multiplier.
		if ((int)transform.position.x - scoreChange > 0)
		{
			if(!player.multiplier)
			{
				scoreCount += (int)transform.position.x - scoreChange;
			}
			else
			{
				scoreCount += 2 * ((int)transform.position.x - scoreChange);
			}
		}
		score = (scoreCount/2) + lightningPoints;

		scoreChange = (int)transform.position.x;

		// The new-best banner appears at most once per run, and only if a stored best above 0
		// exists.
		if(PlayerPrefs.GetInt("HighScore_1") > 0 && !displayHighScore && score > PlayerPrefs.GetInt("HighScore_1") && !displayHighScore)
		{
			lasPos.x = GameObject.FindGameObjectWithTag("MainCamera").transform.position.x;
			lasPos.y = 30f;
			HighScoreTextClone = (GameObject)Instantiate(HighScoreText, lasPos, Quaternion.identity);
			displayHighScore = true;
			if(PlayerPrefs.GetInt("Sound") == 0){Sounds[3].Play();}
		}
	}

	void Energy ()
	{
		// Sets gauge triggers every step; energy strictly between 0 and 1 matches no band.
		if(energy >= 75)
		{
			animator[0].SetTrigger("B_100");
			animator[1].SetTrigger("G_100");
			animator[3].SetTrigger("T_100");
		}
		else if(energy < 75 && energy >= 50)
		{
			animator[0].SetTrigger("B_75");
			animator[1].SetTrigger("G_75");
			animator[3].SetTrigger("T_75");
		}
		else if(energy < 50 && energy >= 25)
		{
			animator[0].SetTrigger("B_50");
			animator[1].SetTrigger("G_50");
			animator[3].SetTrigger("T_50");
		}
		else if(energy < 25 && energy >= 1)
		{
			animator[0].SetTrigger("B_25");
			animator[1].SetTrigger("G_25");
			animator[3].SetTrigger("T_25");
		}
		else if(energy <= 0)
		{
			// Empty energy zeroes health and ends the game; Health likewise zeroes energy, so
			// either path kills the ship.
			health = 0;
			animator[0].SetTrigger("B_Dead");
			animator[1].SetTrigger("G_Dead");
			animator[3].SetTrigger("T_Dead");
			animator[4].SetTrigger("H_Dead");
			gameover = true;
			blast = true;
		}
	}

	void Health ()
	{
		// Health of 75 or more sets no trigger here.
		if(health < 75 && health >= 50)
		{
			animator[4].SetTrigger("H_75");
		}
		else if(health < 50 && health >= 25)
		{
			animator[4].SetTrigger("H_50");
		}
		else if(health < 25 && health >= 1)
		{
			animator[4].SetTrigger("H_25");
		}
		else if(health <= 0)
		{
			energy = 0;
			animator[0].SetTrigger("B_Dead");
			animator[1].SetTrigger("G_Dead");
			animator[3].SetTrigger("T_Dead");
			animator[4].SetTrigger("H_Dead");
			gameover = true;
		}
	}

	void SpeedIncrease (bool sp)
	{
		// Horizontal speed rises by 1 each step up to 120, or up to 150 when speed is set, and
		// stops rising after game over.
		if(!sp && Polix_Velocity.x < 120f && !gameover)
		{
			Polix_Velocity.x += 1f;
		}
		if(sp && Polix_Velocity.x < 150f && !gameover)
		{
			Polix_Velocity.x += 1f;
		}
	}

	void GameOver (bool g)
	{
		if(g == true)
		{
			animator[7].SetTrigger("GameOver");
			animator[8].SetTrigger("GameOver");
			pos = transform.position;
			blast = true;

			if (transform.position.y > upperBoundary)
			{
				pos.y -= 2;
				Polix_Velocity.y = 0f;
				transform.position = pos;
			}
			else if (transform.position.y < lowerBoundary)
			{
				// Below the floor, the ship is pinned one unit under lowerBoundary and tilts a
				// little each step.
				pos.y = lowerBoundary - 1;
				transform.position = pos;
				Tilt ();
			}
			// Decelerates at 30 units per second squared. Once speed drops below 1, the ship stops
			// and the score is saved and ranked only once, guarded by scoreChecked.
			if(Polix_Velocity.x > 1)
			{
				Polix_Velocity.x -= 30f * Time.deltaTime;
				Polix_Acceleration = 0f;
			}
			if(Polix_Velocity.x < 1)
			{
				Polix_Velocity.x = 0;
				Polix_Velocity.y = 0;
				if(!scoreChecked)
				{
					HighScoreCheckGameOver();
					PlayerPrefs.SetInt("CurrentScore", score);
					scoreChecked = true;
				}
			}
			// blastCount becomes 1 at the end of the first game-over step, so the blast, crack and
			// vibration happen only on that step even though blast is re-armed each step.
			if(blast && blastCount == 0)
			{
				BlastClone = (GameObject)Instantiate(Blast, transform.position, Quaternion.identity);
				animator[6].SetTrigger("Crack");
				blast = false;
				if(PlayerPrefs.GetInt("Vibrate") == 0)
				{
					Handheld.Vibrate();
				}
			}
			if(smokeSpawnTime <= 0)
			{
				smokeSpawnTime = 0.5f;
				SmokeClone = (GameObject)Instantiate(Smoke, GameObject.Find("PolixSmokeSpawnPoint").transform.position, Quaternion.identity);
			}

			if(upSlope == true)
			{
				lowerBoundary += 1f*(Polix_Velocity.x * Time.deltaTime)/3f;
			}
			if(downSlope == true)
			{
				lowerBoundary -= 1f*(Polix_Velocity.x * Time.deltaTime)/3f;
			}
			blastCount = 1;
			smokeSpawnTime -= Time.deltaTime;
		}
	}

	void Tilt ()
	{
		// Turns the ship by 0.1 degree per step until the angle passes -10.
		if(angle > -10)
		{
			angle -= 0.1f;
		}
		transform.rotation = Quaternion.Euler(0f,0f,angle);
	}

	/// <summary>
	/// Inserts the score into the top-three table, shifting lower entries down; for example, a
	/// table of 500/300/100 with a score of 400 becomes 500/400/300.
	/// </summary>
	void HighScoreCheckGameOver ()
	{
		int score1 = PlayerPrefs.GetInt("HighScore_1");
		int score2 = PlayerPrefs.GetInt("HighScore_2");
		int score3 = PlayerPrefs.GetInt("HighScore_3");

		if(score > score1)
		{
			PlayerPrefs.SetInt("HighScore_3", score2);
			PlayerPrefs.SetInt("HighScore_2", score1);
			PlayerPrefs.SetInt("HighScore_1", score);
		}
		else if(score > PlayerPrefs.GetInt("HighScore_2"))
		{
			PlayerPrefs.SetInt("HighScore_3", score2);
			PlayerPrefs.SetInt("HighScore_2", score);
		}
		else if(score > PlayerPrefs.GetInt("HighScore_3"))
		{
			PlayerPrefs.SetInt("HighScore_3", score);
		}
	}

	void OnTriggerEnter2D (Collider2D col)
	{
		if(col.gameObject.tag == "HighFloorUpSlope")
		{
			upSlope = true;
		}
		if(col.gameObject.tag == "HighFloorDownSlope")
		{
			downSlope = true;
		}
		if(col.gameObject.tag == "HighFloorPlain")
		{
			// A plain high floor sets the floor to -19, raised by 6 while the power shield is on.
			upSlope = false;
			lowerBoundary = -19f;
			if(player.powerShield)
			{
				lowerBoundary += 6f;
			}
		}
		if(col.gameObject.tag == "LaserLevelBegin")
		{
			if(!player.powerShield)
			{
				laserHitCount = 0;
			}
			else
			{
				laserHitCount = 1;
			}
		}
		// Each laser contact without the shield costs 5 health and spoils the flawless bonus.
		if(col.gameObject.tag == "Laser" && !player.powerShield)
		{
			laserHitCount = 1;
			Vector3 offset = transform.position;
			offset.x -= 1.5f;
			LaserHitClone = (GameObject)Instantiate(LaserHit, offset, Quaternion.identity);
			health -= 5f;
			if(PlayerPrefs.GetInt("Vibrate") == 0)
			{
				Handheld.Vibrate();
			}
		}
		// Inside a gravity film, gravity is -450 or 50; leaving either film restores -100.
		if(col.gameObject.tag == "GravityFilm")
		{
			Gravity = -450f;
		}
		if(col.gameObject.tag == "GravityFilmReverse")
		{
			Gravity = 50f;
		}
		// A pod bullet costs 10 health and is removed.
		if(col.gameObject.tag == "PodBullet")
		{
			Vector3 offset = col.transform.position;
			offset.x -= 5f;
			health -= 10f;
			SmallBlastClone = (GameObject)Instantiate(SmallBlast, offset, Quaternion.identity);
			Destroy(col.gameObject);
		}
	}

	void OnTriggerExit2D (Collider2D col)
	{
		if(col.gameObject.tag == "LaserLevel")
		{
			// A run through the laser level with no hits and no shield pays 500, or 1000 under the
			// multiplier. The LaserLevel trigger is destroyed either way, so it cannot pay twice.
			if(laserHitCount == 0 && !player.powerShield)
			{
				lasPos.x = GameObject.FindGameObjectWithTag("MainCamera").transform.position.x;
				lasPos.y = 0f;
				if(!player.multiplier)
				{
					lightningPoints += 500;
					FlawlessLaserPointsClone = (GameObject)Instantiate(FlawlessLaserPoints, lasPos, Quaternion.identity);
				}
				else
				{
					lightningPoints += 1000;
					FlawlessLaserPointsClone = (GameObject)Instantiate(FlawlessLaserPoints2X, lasPos, Quaternion.identity);
				}
				FlawlessLaserClone = (GameObject)Instantiate(FlawlessLaser, lasPos, Quaternion.identity);
				if(PlayerPrefs.GetInt("Sound") == 0)
				{
					Sounds[2].Play();
				}
			}
			Destroy(col.gameObject);
		}
		if(col.gameObject.tag == "GravityFilm" || col.gameObject.tag == "GravityFilmReverse")
		{
			Gravity = -100f;
		}
		if(col.gameObject.tag == "HighFloorDownSlope")
		{
			// Leaving a down slope restores the default floor of -58, plus 6 with the shield.
			downSlope = false;
			lowerBoundary = -58f;
			if(player.powerShield)
			{
				lowerBoundary += 6f;
			}
		}
	}
}
