/*
 * Keeps this object 1.5 units behind the Polix-tagged object each fixed step, and plays its
 * AudioSource at start when the Sound preference is 0.
 */
using UnityEngine;

public class Follow : MonoBehaviour {

	GameObject player_go;

	// Use this for initialization
	void Start () {
		
		player_go = GameObject.FindGameObjectWithTag ("Polix");

		if (GetComponent<AudioSource> () != null && PlayerPrefs.GetInt ("Sound") == 0) {
			GetComponent<AudioSource>().Play();
		}
	}
	
	void FixedUpdate () {
		Vector3 follow = player_go.transform.position;

		follow.x = follow.x - 1.5f;

		transform.position = follow;

	}//end fixedUpdate
}//end Follow
