/*
 * Play button that acts only once DoorOpen reports buttons active. On the first play, marked by
 * the StartScene pref being 0, it loads StartingScene and sets the pref to 1; later plays go
 * straight to the game scene.
 */
using UnityEngine;

public class PlayButton : MonoBehaviour {

	DoorOpen player;
	AudioClip op;
	GameObject other;

	// Use this for initialization
	void Start () {
		player = (DoorOpen)GameObject.FindGameObjectWithTag("DoorButton").GetComponent(typeof(DoorOpen));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void LetsPlay () {
		if (player.buttonsActivated) {
			if (PlayerPrefs.GetInt("Sound") == 0) {
				GetComponent<AudioSource>().Play();
			}
			if (PlayerPrefs.GetInt ("StartScene") == 0) {
				Application.LoadLevel ("StartingScene");
				PlayerPrefs.SetInt ("StartScene", 1);
			}
			else {
				Application.LoadLevel ("PolixGameScene");
			}
		}
	}
}
