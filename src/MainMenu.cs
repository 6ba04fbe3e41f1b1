/*
 * Activates the Google Play Games platform with debug logging at start, and quits when Escape is
 * pressed.
 */
using UnityEngine;
using GooglePlayGames;

public class MainMenu : MonoBehaviour {
	void Start()
	{
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate();
	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit();
		}
	}
}
