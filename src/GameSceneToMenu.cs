using UnityEngine;

public class GameSceneToMenu : MonoBehaviour {

	bool positionSet;
	
	private Polix player;
	
	private Vector3 vel;
	private Vector3 acc;
	private Vector3 pos;
	
	// Use this for initialization
	void Start () {
		// This button rises from below, and vel gains 5 upward every fixed step.
		acc.y = 5.0f;
		
	}//end start
	
	void FixedUpdate () {
		
		if (player == null) {
			player = (Polix)GameObject.FindGameObjectWithTag ("Polix").GetComponent(typeof(Polix));
		}//end if null
		
		if(player.gameover == true && player.Polix_Velocity.x == 0 && transform.position.y < -50){
			
			//new vel
			vel+= acc;
			transform.position += vel* Time.deltaTime;
			
		}//end game over controls
		else if(transform.position.y >= -51)
		{
			positionSet = true;
		}
		
	}//end fixed update
	
	public void Menu ()
	{
		if (positionSet == true) {
			
			
			if(PlayerPrefs.GetInt("Sound") == 0){
				GetComponent<AudioSource>().Play();
			}//end sound

			// The menu scene is asked to show an ad when the player leaves the game this way.
			PlayerPrefs.SetInt("ShowAd", 1);

			Application.LoadLevel("MenuScene");
		}//end if position set
		
		
	}//end playpause
}//end GameSceneToMenu
