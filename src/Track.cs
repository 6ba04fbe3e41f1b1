/*
 * Camera controller that, in Start, sizes the view for the aspect ratio, spawns the Polix player
 * and records the x gap between camera and player. Each physics step keeps that gap, returns to
 * the menu on Escape and fades the music after game over. FullScreenToggle must run before
 * FixedUpdate, because it assigns player.
 */
using UnityEngine;

public class Track : MonoBehaviour {
	private Transform player;
	private float offsetx;
	private GameObject Polix;
	public GameObject Polix_1;
	Polix player2;

	private Vector3 spawnPoint;
	private float aspect;

	// Use this for initialization
	void Start () 
	{
		FullScreenToggle ();
		
		if (PlayerPrefs.GetInt("Sound") == 0) {
			GetComponent<AudioSource>().Play();
		}

		// This runs after FullScreenToggle, so the spawned copy exists to be found.
		player2 = (Polix)GameObject.FindGameObjectWithTag ("Polix").GetComponent(typeof (Polix));
	}

	void FixedUpdate () 
	{
		Vector3 pos = transform.position;
		// Adding 0.1 before truncating toward zero snaps the camera to whole units, so 41.95
		// becomes 42.
		pos.x = (int) (player.position.x + .1f) + offsetx;
		transform.position = pos;
		
		if (Input.GetKey (KeyCode.Escape)) {
			Application.LoadLevel ("MenuScene");		
		}

		// At 0.005 per step, full volume reaches 0 after 200 physics steps.
		if (player2.gameover && GetComponent<AudioSource>().volume > 0 &&  PlayerPrefs.GetInt("Sound") == 0) {
			GetComponent<AudioSource>().volume -= .005f;
		}
	}

	void FullScreenToggle () {
		aspect = (float) Screen.width/Screen.height;
		// With pref 0, the orthographic size follows the aspect bands and the spawn point is
		// always 115.5 left. With pref 1, the size is kept and the spawn distance varies by
		// aspect, with a 1.68 cutoff. Any other value leaves spawnPoint.x at 0.
		if (PlayerPrefs.GetInt ("FullScreen") == 0) {
			if (aspect <= 1.35) {
				GetComponent<Camera>().orthographicSize = 107;
			}
			else if (aspect <= 1.51) {
				GetComponent<Camera>().orthographicSize = 95;
			}
			else if (aspect <= 1.61) {
				GetComponent<Camera>().orthographicSize = 89;
			}
			else if (aspect <= 1.70) {
				GetComponent<Camera>().orthographicSize = 85.5f;
			}
			else {
				GetComponent<Camera>().orthographicSize = 80;
			}
			spawnPoint.x = transform.position.x - 115.5f;
		}
		else if (PlayerPrefs.GetInt ("FullScreen") == 1) {
			if (aspect <= 1.35) {
				spawnPoint.x = transform.position.x - 80.5f;
			}
			else if (aspect <= 1.51) {
				spawnPoint.x = transform.position.x - 93.5f;
			}
			else if (aspect <= 1.61) {
				spawnPoint.x = transform.position.x - 101.5f;
			}
			else if (aspect <= 1.68) {
				spawnPoint.x = transform.position.x - 106.5f;
			}
			else {
				spawnPoint.x = transform.position.x - 115.5f;
			}
		}
		spawnPoint.y = 0;
		Polix = (GameObject)Instantiate (Polix_1, spawnPoint, Quaternion.identity);
		player = Polix.transform;
		offsetx = transform.position.x - Polix.transform.position.x;
	}
}
