using UnityEngine;

/// <summary>
/// Menu button that opens the info scene.
/// </summary>
public class InformationButton : MonoBehaviour {

	DoorOpen player;
	private AudioClip op;
	// Use this for initialization
	void Start () {
		player = (DoorOpen)GameObject.FindGameObjectWithTag("DoorButton").GetComponent(typeof(DoorOpen));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void InfoScene () {
		// Clicks do nothing until the door reports its buttons are active.
		if (player.buttonsActivated) {
			// A "Sound" preference of 0 means sound is on.
			if (PlayerPrefs.GetInt("Sound") == 0) {
				GetComponent<AudioSource>().Play();
			}
			Application.LoadLevel ("StartingScene");
		}
	}

}
