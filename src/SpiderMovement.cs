using UnityEngine;

public class SpiderMovement : MonoBehaviour {
    Vector3 vel;
    public bool stop;
	// Use this for initialization
	void Start () {
        // Falls at 10 units per second while above y = 4.
        vel.y = -10;
        stop = false;
	}
	
	// Update is called once per frame
	void Update () {

        // Once y is at or below 4, movement stops and only the stop flag is set.
        if (transform.position.y > 4)
        {
            transform.position += vel * Time.deltaTime;
        }
        else
        {
            stop = true;
        }
	    
	}
}
