/*
 * HUD and power-up controller. It follows the camera in x, shows the Polix score on six digit
 * animators, and turns the Polix lightningCount into a seven-stage meter that repeats every 48.
 * When the count wraps back below 6 after the meter has filled, a random power-up is granted for
 * 20 seconds. Other scripts read its flags: powerShield, freezeEnemy, multiplier and powerBullet.
 * PowerUp counts the timer down each physics step and clears the flags at expiry or game over. On
 * game over the board glides toward the camera while a background fades in.
 */
using UnityEngine;

public class ScoreBoard : MonoBehaviour
{
	Transform player;
	float offsetx;

	/// <summary>
	/// Child animators by index: 0 and 1 show power-up on and over, 2 to 7 are score digits from
	/// the ones place upward, and 8 is the lightning meter. The indices depend on child order.
	/// </summary>
	public Animator[] animator;
	
	Polix player2;

	/// <summary>
	/// Set at the first meter stage, so a power-up is granted only after a cycle has started, not
	/// while the count is still between 0 and 5 at the start.
	/// </summary>
	bool powerUpState;

	private int powerSelector;

	public GameObject MultiplePenetrationText;
	private GameObject MultiplePenetrationTextClone;
	public GameObject PowerShieldText;
	private GameObject PowerShieldTextClone;
	public GameObject PowerShield;
	private GameObject PowerShieldClone;
	public GameObject FreezeEnemyText;
	private GameObject FreezeEnemyTextClone;
	public GameObject Multiplier_2X_Text;
	private GameObject Multiplier_2X_TextClone;

	private Vector3 scoreVel;
	private Vector3 scoreAcc;

	private float gameOverTime;
	public SpriteRenderer bkg;
	private float alpha;
	private float aspect;
	private Vector3 pos;
	private Vector3 scale;
	private Vector3 intScale;
	
	public bool powerShield;
	public bool powerBullet;
	public bool freezeEnemy;
	public bool multiplier;

	/// <summary>
	/// Set to 1 while a shield has narrowed the Polix boundaries, so PowerUp widens them back
	/// exactly once.
	/// </summary>
	private int shieldCount;

	public float powerUpTime;

	public bool shieldInBackground;

	private Vector3 cameraPos;

	//SFX
	public AudioSource Sound;
	public AudioClip PowerUpSound;
	public AudioClip PowerDownSound;

	// Use this for initialization
	void Start ()
	{
		animator = GetComponentsInChildren <Animator> ();
		player2 = (Polix)GameObject.FindGameObjectWithTag ("Polix").GetComponent(typeof(Polix));

		powerUpState = false;
		
		gameOverTime = 3;

		FullScreenToggle ();

		// pos holds the position as shifted by FullScreenToggle; it is applied before the camera
		// offset is measured from it.
		transform.position = pos;
		GameObject mainCamera = GameObject.FindGameObjectWithTag ("MainCamera");
		player = mainCamera.transform;
		offsetx = transform.position.x - player.position.x;

		// The acceleration is a tenth of the distance to the camera over the 3-second
		// gameOverTime, added to scoreVel each step. For example, 60 units away gives 0.1 × 60 / 3
		// = 2.
		scoreAcc.x = 0.1f * ((mainCamera.transform.position.x - transform.position.x) / gameOverTime);
		scoreAcc.y = 0.1f * ((mainCamera.transform.position.y - transform.position.y) / gameOverTime);

		alpha = 0;

		Sound.clip = PowerUpSound;
	}

	void Update() {
		if(player2 != null)	{
			// The board follows the camera in x only, keeping its start offset. It stops once the
			// game is over and the Polix is no longer moving right.
			if (player2.gameover == false || player2.Polix_Velocity.x > 0) {

				cameraPos = GameObject.FindGameObjectWithTag("MainCamera").transform.position;
				pos = transform.position;

				pos.x = cameraPos.x + offsetx;

				transform.position = pos;
			}
		}
	}


	void FixedUpdate ()
	{
		ScoreUpdate (player2.score);
		lightningCounter (player2.lightningCount);

		GameOverScore ();
		
		PowerUp ();
	}




	void FullScreenToggle() {
		aspect = (float)Screen.width / (float)Screen.height;
		pos = transform.position;
		
		// In fullscreen the board shifts further left on narrower aspects. Above 1.7, or in
		// windowed mode, it stays where it is.
		if(PlayerPrefs.GetInt ("FullScreen") == 1) {
			if(aspect <= 1.35) {
				pos.x -= 35;
			}
			else if(aspect <= 1.51) {
				pos.x -= 22;
			}
			else if(aspect <= 1.61) {
				pos.x -= 14;
			}
			else if(aspect <= 1.7) {
				pos.x -= 8.5f;
			}
		}
		else if(PlayerPrefs.GetInt ("FullScreen") == 0) {
		}

		scale.x = Screen.height / (2 * GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>().orthographicSize);
		scale.y = scale.x;
		
		// Uses the same nearest-whole-number pixel snapping as Resize: x is scaled by the rounded
		// value over the raw value, and y is copied from x.
		if(scale.x - (int)scale.x > 0.5) {
			intScale.x = (int)scale.x + 1;
			intScale.y = (int)scale.y + 1;
		}
		else {
			intScale.x = (int)scale.x;
			intScale.y = (int)scale.y;
		}
		intScale.x *= (1 / scale.x);
		scale = transform.localScale;
		scale.x *= intScale.x;
		scale.y = scale.x;
		transform.localScale = scale;
	}

	/// <summary>
	/// Splits the score into six decimal digits, ones first, each sent as a trigger named "0" to
	/// "9". For example, 4072 sends 2, 7, 0, 4, 0, 0 to animators 2 to 7. Only the lowest six
	/// digits are shown.
	/// </summary>
	void ScoreUpdate(int s) {
		int score = s;
		
		animator [2].SetTrigger ((score % 10).ToString());
		score /= 10;
		animator[3].SetTrigger((score % 10).ToString());
		score /= 10;
		animator[4].SetTrigger((score % 10).ToString());
		score /= 10;
		animator[5].SetTrigger((score % 10).ToString());
		score /= 10;
		animator[6].SetTrigger((score % 10).ToString());
		score /= 10;
		animator[7].SetTrigger((score % 10).ToString());
	}

	void lightningCounter(int lig) {
		// lig % 48 selects one of seven meter stages of 6 counts each. For example, 50 gives 2,
		// which is below 6 and reaches the grant branch if powerUpState is set.
		if (lig % 48 >= 6 && lig % 48 < 12) {
			powerUpState = true;
			animator [8].SetTrigger ("PowerUp_1");
		} else if (lig % 48 >= 12 && lig % 48 < 18) {
			animator [8].SetTrigger ("PowerUp_2");
		} else if (lig % 48 >= 18 && lig % 48 < 24) {
			animator [8].SetTrigger ("PowerUp_3");
		} else if (lig % 48 >= 24 && lig % 48 < 30) {
			animator [8].SetTrigger ("PowerUp_4");
		} else if (lig % 48 >= 30 && lig % 48 < 36) {
			animator [8].SetTrigger ("PowerUp_5");
		} else if (lig % 48 >= 36 && lig % 48 < 42) {
			animator [8].SetTrigger ("PowerUp_6");
		} else if (lig % 48 >= 42 && lig % 48 < 48) {
			animator [8].SetTrigger ("PowerUp_7");
		}
		else if(lig % 48 >= 0 && lig % 48 < 6 && powerUpState) {
			Sound.clip = PowerUpSound;

			// If a power-up is already active, the timer is restarted at 20 seconds and no new
			// power-up is chosen.
			if(powerShield == true || freezeEnemy == true || powerBullet == true || multiplier == true) {
				powerUpTime = 20;
				powerUpState = false;

				// Sound plays only when the Sound preference is 0; SoundButton stores 1 while its
				// button is pressed.
				if(PlayerPrefs.GetInt("Sound") == 0) {
					Sound.Play();
				}
			}
			else {
				PowerUpSelector();
				powerUpTime = 20;
				animator[8].SetTrigger("PowerUp_8");
				animator[0].SetTrigger("PowerUpOn");
				animator[1].SetTrigger("PowerUpOn");
				powerUpState = false;

				if(PlayerPrefs.GetInt("Sound") == 0) {
					Sound.Play();
				}
			}
		}
	}


	void PowerUpSelector() {
		// The integer Random.Range excludes its upper bound, so the result is 0 to 3. 1 gives a
		// shield, 2 freeze, 3 multiplier and 0 power bullet. A 1 that cannot give a shield,
		// because one is active or still drifting away, falls through to power bullet.
		powerSelector = Random.Range (0, 4);

		if (powerSelector == 1 && powerShield == false && shieldInBackground == false) {
			powerShield = true;
			PowerShieldTextClone = (GameObject)Instantiate (PowerShieldText, player.position, Quaternion.identity);
			Vector3 pso = player2.gameObject.transform.position;
			// The shield starts 80 units behind the Polix and catches up by itself in PolixShield.
			pso.x -= 80;
			PowerShieldClone = (GameObject)Instantiate (PowerShield, pso, Quaternion.identity);
			//SHIELD BOUNDARY INT
			player2.lowerBoundary += 6;
			player2.upperBoundary -= 6;
			shieldCount = 1;
		}
		else if (powerSelector == 2) {
			freezeEnemy = true;
			FreezeEnemyTextClone = (GameObject)Instantiate (FreezeEnemyText, player.position, Quaternion.identity);
		}
		else if (powerSelector == 3) {
			multiplier = true;
			Multiplier_2X_TextClone = (GameObject)Instantiate (Multiplier_2X_Text, player.position, Quaternion.identity);
		}
		else {
			powerBullet = true;
			MultiplePenetrationTextClone = (GameObject)Instantiate (MultiplePenetrationText, player.position, Quaternion.identity);
		}
	}

	void GameOverScore() {
		// The board accelerates toward the camera until it is level with or below it. Then it is
		// locked to a whole-number x and a y of -0.5.
		if (player2.gameover == true && player2.Polix_Velocity.x <= 0) {
			if(transform.position.y > GameObject.FindGameObjectWithTag("MainCamera").transform.position.y) {
				scoreVel += scoreAcc;
				transform.position += scoreVel * Time.deltaTime;
			}
			else {
				Vector3 temp = transform.position;
				temp.x = (int)temp.x;
				temp.y = -0.5f;
				transform.position = temp;
			}
			
			bkg.color = new Color(1, 1, 1, alpha);
			// The background alpha rises 0.25 per second and stops once it reaches 0.5, after
			// about two seconds.
			if(alpha < 0.5) {
				alpha += 0.25f * Time.deltaTime;
			}
		}
	}

	void PowerUp() {
		// While no power-up is on, the timer keeps falling below zero; the inner check acts only
		// while some flag is set.
		powerUpTime -= Time.deltaTime;
		if(player2.gameover == true || powerUpTime <= 0) {
			if(freezeEnemy == true || powerBullet == true || powerShield == true || multiplier == true) {
				// The power-down sound plays on timeout, but not when game over ends the power-up
				// early.
				if(powerUpTime <= 0) {
					Sound.clip = PowerDownSound;
					if(PlayerPrefs.GetInt("Sound") == 0) {
						Sound.Play();
					}
				}

				freezeEnemy = false;
				powerBullet = false;
				powerShield = false;
				multiplier = false;

				powerUpTime = 0;

				animator[0].SetTrigger("PowerUpOver");
				animator[1].SetTrigger("PowerUpOver");

				if(shieldCount == 1) {
					//SHIELD BOUNDARY INT
					player2.lowerBoundary -= 6;
					player2.upperBoundary += 6;
					shieldCount = 0;
				}
			}
		}
	}
}
