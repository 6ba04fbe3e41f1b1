using UnityEngine;

/// <summary>
/// Button that opens the high-score scene. No door-activation check here.
/// </summary>
public class MenuToHighScore : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void HighScoreScene () {
		if (PlayerPrefs.GetInt("Sound") == 0) {
			GetComponent<AudioSource>().Play();
		}
		Application.LoadLevel ("HighScoreScene");
	}
}
