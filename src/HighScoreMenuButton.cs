using UnityEngine;

public class HighScoreMenuButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Menu()
    {
        // A Sound value of 0 plays the click, and a missing key also reads 0.
        if (PlayerPrefs.GetInt("Sound") == 0)
            GetComponent<AudioSource>().Play();

        Application.LoadLevel("MenuScene");
    }
}
