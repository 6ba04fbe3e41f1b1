using UnityEngine;

public class GameOverPlayButton : MonoBehaviour {

	bool positionSet;

	private Polix player;

	private Vector3 vel;
	private Vector3 acc;
	private Vector3 pos;


	// Use this for initialization
	void Start () {
		// vel grows by 5 every fixed step, so the fall speeds up step by step.
		acc.y = -5.0f;

	}//end start
	
	void FixedUpdate () {
	
		if (player == null) {
			player = (Polix)GameObject.FindGameObjectWithTag ("Polix").GetComponent(typeof(Polix));
		}//end if null

		// The button drops only after game over and once the player has stopped, down to y 50.
		if(player.gameover == true && player.Polix_Velocity.x == 0 && transform.position.y > 50){

			//new vel
			vel+= acc;
			transform.position += vel* Time.deltaTime;

		}//end game over controls
		else if(transform.position.y <= 51)
		{
			positionSet = true;
		}

	}//end fixed update

	public void GameOverPlay ()
	{
		// Clicks do nothing until the button has arrived.
		if (positionSet == true) {

			if(PlayerPrefs.GetInt("Sound") == 0){
				GetComponent<AudioSource>().Play();
			}//end sound

			Application.LoadLevel("PolixGameScene");
		}//end if position set


	}//end playpause
}//end GameoverPlayButton
