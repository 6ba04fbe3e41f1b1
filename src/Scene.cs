/*
 * Sizes the orthographic camera from the screen aspect ratio, then loads MenuScene after the
 * Spider has reported stop for half a second.
 */
using UnityEngine;

public class Scene : MonoBehaviour
{

	private float aspect;
	private SpiderMovement player;
	private float sceneChange;

	void Start() {
		aspect = (float)Screen.width / (float)Screen.height;
		
		// Picks the camera size from the screen aspect.
		if(aspect <= 1.35) {
			// Narrower screens get a larger size. A 4:3 screen (1.33) gets 79, 16:10 (1.6) gets
			// 66, and anything above 1.68, such as 16:9 (1.78), gets 60.
			GetComponent<Camera>().orthographicSize = 79;
		}
		else if(aspect <= 1.51) {
			GetComponent<Camera>().orthographicSize = 71;
		}
		else if(aspect <= 1.61) {
			GetComponent<Camera>().orthographicSize = 66;
		}
		else if(aspect <= 1.68) {
			GetComponent<Camera>().orthographicSize = 63;
		}
		else {
			GetComponent<Camera>().orthographicSize = 60;
		}

		player = (SpiderMovement)GameObject.FindGameObjectWithTag("Spider").GetComponent(typeof(SpiderMovement));
	
		sceneChange = 0.5f;
	}

	void FixedUpdate() {
		if(player.stop) {
			// The countdown advances only while stop is set.
			sceneChange -= Time.deltaTime; 
		}
		if(sceneChange <= 0) {
			Application.LoadLevel ("MenuScene");
		}
	}
}
