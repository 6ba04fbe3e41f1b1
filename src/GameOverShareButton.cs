using UnityEngine;

public class GameOverShareButton : MonoBehaviour {

	private Polix player;
	
	private Vector3 vel;
	private Vector3 acc;
	
	// Use this for initialization
	void Start () {
		// This is the same drop as the play button, but without a ready flag, so the button can be
		// clicked at any time.
		acc.y = -5.0f;
		
	}//end start
	
	void FixedUpdate () {
		
		if (player == null) {
			player = (Polix)GameObject.FindGameObjectWithTag ("Polix").GetComponent(typeof(Polix));
		}//end if null
		
		// It falls only after game over, once the player has stopped, and stops at y 50.
		if(player.gameover == true && player.Polix_Velocity.x == 0){
			
			if(transform.position.y > 50)
			{
				
				//new vel
				vel+= acc;
				transform.position += vel* Time.deltaTime;
				
			}
			
			
		}//end game over controls
		
	}//end fixed update
}//end GameOverShareButton
