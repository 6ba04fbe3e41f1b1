/*
 * Turns a bullet hit on this trigger into a staged explosion. OnTriggerEnter2D records the spot,
 * pushes the bullet away, shakes the camera and latches blast, and after that every physics step
 * runs BooooomBastic. That routine spawns up to four Blast prefabs spaced in time and uses this
 * object's name to move one tagged broken object to pos once. For HitBox_8 it also fades in bkg
 * and reloads the game scene. PartsFly reads the public set flag to start its debris moving.
 */
using UnityEngine;

public class HitBox : MonoBehaviour {

	private Vector3 [] blastPosn = new Vector3[10];
	private bool blast;
	public bool set;
	private Vector3 blastPos;
	private Vector3 shiftPos;

	private GameObject BlastClone;
	public GameObject Blast;

	private float blastTime;
	private int count;

	private Vector3 pos;

	private CameraShake player;

	// Use this for initialization
	void Start () {
		shiftPos.y = 500f;
		player = (CameraShake)GameObject.FindGameObjectWithTag("MainCamera").GetComponent(typeof(CameraShake));
	}

	void FixedUpdate () {
		if (blast) {
			BooooomBastic (blastPos);
		}
	}

	void OnTriggerEnter2D (Collider2D col) {
		// The !blast check lets only the first bullet count. The bullet is shifted 500 units up
		// rather than destroyed, and the phone vibrates when the Vibrate pref is 0.
		if (col.gameObject.tag == "Bullet" && !blast) {
			blastPos = transform.position;
			col.transform.position += shiftPos;
			blast = true;
			player.shake= true;
			if (PlayerPrefs.GetInt("Vibrate") == 0) {
				Handheld.Vibrate();
			}
		}
	}

	public SpriteRenderer bkg;
	private float over;
	private float alpha;
	private bool change;

	void BooooomBastic (Vector3 b) {
		blastPosn [0] = b;
		blastPosn [1] = b;
		blastPosn [1].x += 5f;
		blastPosn [1].y += 5f;
		blastPosn [2] = b;
		blastPosn [2].x -= 5f;
		blastPosn [2].y -= 5f;
		blastPosn [3] = b;
		blastPosn [3].x -= 10f;
		blastPosn [3].y -= 5f;
		// blastTime starts at 0, so the first blast spawns at once and the rest follow about 0.6 s
		// apart (near 0, 0.6, 1.2 and 1.8 s); count stops after offsets 0 to 3.
		if (blastTime <= 0f && count < 4) {
			BlastClone = (GameObject)Instantiate (Blast, blastPosn [count], Quaternion.identity);
			blastTime = .6f;
			count ++;
		}
		blastTime -= Time.deltaTime;
		checkHitBox ();
		if (change) {
			BlackScreen();
		}
	}

	void checkHitBox () {
		if (gameObject.name == "HitBox_0" || gameObject.name == "HitBox_1") {
			// set latches, so each object is moved once even though this runs every physics step.
			if (!set) {
				GameObject.FindGameObjectWithTag ("BrokenExhaustParts").transform.position = pos; 
				set = true;
			}
		}

		if (gameObject.name == "HitBox_4" && !set) {
			GameObject.FindGameObjectWithTag ("BrokenBlueprintScreen").transform.position = pos; 
			set = true;
		}
		if (gameObject.name == "HitBox_5" && !set) {
			GameObject.FindGameObjectWithTag ("BrokenPipe_0").transform.position = pos; 
			set = true;
		}
		if (gameObject.name == "HitBox_6" && !set) {
			GameObject.FindGameObjectWithTag ("BrokenPipe_1").transform.position = pos; 
			set = true;
		}
		if (gameObject.name == "HitBox_7" && !set) {
			GameObject.FindGameObjectWithTag ("BrokenPipe_2").transform.position = pos; 
			set = true;
		}
		if (gameObject.name == "HitBox_8" && !set) {
			GameObject.FindGameObjectWithTag ("BrokenLight").transform.position = pos;
			set = true;
			change = true;
		}
		if (gameObject.name == "HitBox_9" && !set) {
			GameObject.FindGameObjectWithTag ("GlassCrack_0").transform.position = pos; 
			set = true;
		}
		if (gameObject.name == "HitBox_10" && !set) {
			GameObject.FindGameObjectWithTag ("GlassCrack_1").transform.position = pos; 
			set = true;
		}
		if (gameObject.name == "HitBox_11" && !set) {
			GameObject.FindGameObjectWithTag ("GlassCrack_2").transform.position = pos; 
			set = true;
		}
	}

	/// <summary>
	/// Alpha rises 0.75 per second, so from 0 it reaches 1 in about 1.33 s, and the game scene
	/// reloads after a further 0.5 s.
	/// </summary>
	void BlackScreen () {
		bkg.color = new Color (1f, 1f, 1f, alpha);
		if (alpha < 1f) {
			alpha += .75f * Time.deltaTime;
		}
		if (alpha >= 1f) {
			over += Time.deltaTime;
			if (over >= .5f) {
				Application.LoadLevel("PolixGameScene");
			}
		}
	}


}
