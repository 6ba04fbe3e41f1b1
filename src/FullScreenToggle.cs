using UnityEngine;

public class FullScreenToggle : MonoBehaviour {

	Animator animator;

	private DoorOpen player;

	// Use this for initialization
	void Start () {
		animator = transform.GetComponent<Animator> ();
		
		
		// The scene needs an object tagged DoorButton that carries DoorOpen.
		player = (DoorOpen)GameObject.FindGameObjectWithTag("DoorButton").GetComponent(typeof(DoorOpen));

		// Restores the saved screen mode at start.
		if (PlayerPrefs.GetInt ("FullScreen") == 1) {
			animator.SetTrigger("FullScreen");
		}
	}//end start
	
	// Update is called once per frame
	void Update () {
		
	}//end update

	public void ClickButton ()
	{
		// Clicks are ignored until the door buttons are active. The saved value only changes when
		// the animator is in one of the two named states.
		if(player.buttonsActivated == true){
		
		if(animator.GetCurrentAnimatorStateInfo(0).IsName ("16_9"))
		{
			animator.SetTrigger("FullScreen");
			PlayerPrefs.SetInt("FullScreen", 1);

		}
		else if(animator.GetCurrentAnimatorStateInfo(0).IsName ("FullScreen"))
		{
			animator.SetTrigger("16_9");
			PlayerPrefs.SetInt("FullScreen", 0);

		}
		}
		
		
	}//end ClickButton

}//end full scree toggle
