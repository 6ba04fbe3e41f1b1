/*
 * Shows one stored high score as six animated digits and scales the board to whole screen pixels.
 * The object's name selects the PlayerPrefs key, with HighScore_1 as the default.
 */
using UnityEngine;

public class MenuSceneScore : MonoBehaviour {

	Animator[] animator;

	Vector3 scale, intScale;

	// Use this for initialization
	void Start () {
		animator = transform.GetComponentsInChildren<Animator>();
		if (gameObject.name == "ScoreBoard_1") {
			ScoreUpdate (PlayerPrefs.GetInt("HighScore_1"));
		}
		else if (gameObject.name == "ScoreBoard_2") {
			ScoreUpdate (PlayerPrefs.GetInt("HighScore_2"));
		}
		else if (gameObject.name == "ScoreBoard_3") {
			ScoreUpdate (PlayerPrefs.GetInt("HighScore_3"));
		}
		else {
			ScoreUpdate (PlayerPrefs.GetInt("HighScore_1"));
		}
		ResizeHighScoreBoard ();
	}

	void FixedUpdate () {

	}

	/// <summary>
	/// Digits go least significant first, so 4075 fires triggers 5, 7, 0, 4, 0, 0 on animators 0 to
	/// 5. Digits above the sixth are dropped, and at least six Animators must exist.
	/// </summary>
	void ScoreUpdate (int s) {
		int tempScore = s;
		animator [0].SetTrigger ((tempScore % 10).ToString ());
		tempScore /= 10;
		animator [1].SetTrigger ((tempScore % 10).ToString ());
		tempScore /= 10;
		animator [2].SetTrigger ((tempScore % 10).ToString ());
		tempScore /= 10;
		animator [3].SetTrigger ((tempScore % 10).ToString ());
		tempScore /= 10;
		animator [4].SetTrigger ((tempScore % 10).ToString ());
		tempScore /= 10;
		animator [5].SetTrigger ((tempScore % 10).ToString ());
	}

	void ResizeHighScoreBoard () {
		scale = transform.localScale;
		intScale = scale;
		// Pixels per world unit: a 1080-pixel height with orthographic size 80 gives 6.75.
		scale.x = Screen.height / (2 * GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera> ().orthographicSize);
		scale.y = scale.x;
		intScale.x = (int) scale.x;
		intScale.y = (int) scale.y;
		// Truncating 6.75 to 6 yields a ratio of 0.889, and the original x scale is multiplied by
		// it so sprites land on whole pixels.
		intScale.x *= 1f/scale.x;
		scale = transform.localScale;
		scale.x *= intScale.x;
		scale.y = scale.x;
		transform.localScale = scale;
	}
}
