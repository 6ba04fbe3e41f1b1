/*
 * Signs in the local Social user at start. Post reports the stored HighScore_1 and shows a success
 * or failure marker from the report callback. Two seconds later FixedUpdate opens the leaderboard
 * UI and removes the marker.
 */
using UnityEngine;

public class ShowLeaderboards : MonoBehaviour
{
	private bool posted;
	private string LeaderBoardsID;
	private float postTime;
	private bool shown;

	public GameObject LoadingTrue;
	public GameObject LoadingFalse;
	private GameObject LoadingClone;

	private Vector3 spawn;

	// Use this for initialization
	void Start ()
	{
		LeaderBoardsID = "YOUR_LEADERBOARD_ID";
		Social.localUser.Authenticate (delegate(bool success) {
		});
	}

	void FixedUpdate() {
		if(posted) {
			postTime += Time.deltaTime;
		}

		// shown keeps the UI from reopening every step; each Post resets postTime and shown for
		// another round.
		if(postTime >= 2 && shown == false) {
			posted = false;
			Social.ShowLeaderboardUI();
			shown = true;
			Destroy(LoadingClone);
		}
	}
	
	public void Post() {
		if(LoadingClone != null) {
			Destroy(LoadingClone);
		}

		Social.ReportScore (PlayerPrefs.GetInt ("HighScore_1"), LeaderBoardsID, delegate(bool success) {
			if(success) {
				LoadingClone = (GameObject)Instantiate (LoadingTrue, spawn, Quaternion.identity);
			}
			else {
				LoadingClone = (GameObject)Instantiate (LoadingFalse, spawn, Quaternion.identity);
			}
		});
		postTime = 0;
		shown = false;
		posted = true;
	}
}
