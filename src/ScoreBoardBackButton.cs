/*
 * Back-to-menu button. At start it shifts its position by screen aspect and the fullscreen
 * preference. When pressed, it loads MenuScene unless the game is over.
 */
using UnityEngine;

public class ScoreBoardBackButton : MonoBehaviour
{
	private Polix player;

	private Vector3 pos;
	private float aspect;

	// Use this for initialization
	void Start ()
	{
		aspect = (float)Screen.width / (float)Screen.height;
		pos = transform.position;

		if(PlayerPrefs.GetInt ("FullScreen") == 1) {
			if(aspect <= 1.35) {
				pos.x -= 35;
			}
			else if(aspect <= 1.51) {
				pos.x -= 22;
			}
			else if(aspect <= 1.61) {
				pos.x -= 14;
			}
			else if(aspect <= 1.7) {
				pos.x -= 8.5f;
			}
		}
		else if(PlayerPrefs.GetInt ("FullScreen") == 0) {
			// Windowed mode uses the same leftward shift plus a downward one, both larger on
			// narrower screens. Aspects above 1.7 keep the original position.
			if(aspect <= 1.35) {
				pos.x -= 35;
				pos.y -= 13.5f;
			}
			else if(aspect <= 1.51) {
				pos.x -= 22;
				pos.y -= 7.5f;
			}
			else if(aspect <= 1.61) {
				pos.x -= 14;
				pos.y -= 4.5f;
			}
			else if(aspect <= 1.7) {
				pos.x -= 8.5f;
				pos.y -= 2.5f;
			}
		}
		
		transform.position = pos;
	}

	void FixedUpdate() {
		// The null-conditional keeps player null while no object is tagged Polix, and the lookup
		// is retried each step until one is found.
		if(player == null)
			player = (Polix)GameObject.FindGameObjectWithTag("Polix")?.GetComponent(typeof(Polix));
	}

	public void GoBackToMenu() {
		if(player.gameover == false) {
			if(PlayerPrefs.GetInt ("Sound") == 0) {
				GetComponent<AudioSource>().Play ();
			}
			Application.LoadLevel ("MenuScene");
		}
	}
}
