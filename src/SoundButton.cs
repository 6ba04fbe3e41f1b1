/*
 * Toggle for the Sound preference. It starts pressed when the stored value is 1. Each click while
 * DoorOpen.buttonsActivated is set switches between the Normal and Pressed animator states,
 * storing 1 for Pressed and 0 for Normal.
 */
using UnityEngine;

public class SoundButton : MonoBehaviour
{
	Animator animator;
	
	DoorOpen player;

	// Use this for initialization
	void Start ()
	{
		animator = transform.GetComponent <Animator> ();

		player = (DoorOpen)GameObject.FindGameObjectWithTag("DoorButton").GetComponent(typeof(DoorOpen));

		if(PlayerPrefs.GetInt ("Sound") == 1) {
			animator.SetTrigger("Pressed");
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void ClickButton() {
		if(player.buttonsActivated) {
			// The current animator state decides which way the toggle goes; a click in any other
			// state is ignored.
			if(animator.GetCurrentAnimatorStateInfo(0).IsName("Normal")) {
				animator.SetTrigger("Pressed");
				PlayerPrefs.SetInt("Sound", 1);
			}
			else if(animator.GetCurrentAnimatorStateInfo(0).IsName("Pressed")) {
				animator.SetTrigger("Normal");
				// Only the switch back to Normal plays the click sound.
				GetComponent<AudioSource>().Play(); 
				PlayerPrefs.SetInt("Sound", 0);
			}
		}

	}
}
