using UnityEngine;

public class TapToPlay : MonoBehaviour {
    Polix player;
    Vector3 scale;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // The lookup repeats each frame until an object tagged Polix is found.
        if (player == null)
        {
            player = (Polix)GameObject.FindGameObjectWithTag("Polix").GetComponent(typeof(Polix));
        }

        if (Input.GetMouseButtonDown(0))
        {
            // Any tap or click starts the game, then this prompt destroys itself.
            player.gameState = true;
            Destroy(this.gameObject);
        }
	    
	}
}
