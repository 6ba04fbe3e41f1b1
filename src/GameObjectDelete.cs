using UnityEngine;

public class GameObjectDelete : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}//end start
	
	void FixedUpdate () {
	
		//destroy if theres a different between polix and the x poiston of the object
		if (GameObject.FindGameObjectWithTag ("Polix").transform.position.x > this.transform.position.x){
			// Removes the parent, so this script must sit on a child. The whole group goes once
			// the player passes its x.
			Destroy(transform.parent.gameObject);
		}


	}//end fixed update
}//end GameObjectDelete
