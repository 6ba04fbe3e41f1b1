/*
 * Scrolls a background tile down at 30 units per second and, once it reaches y = -45, lifts it by
 * 90 so the tile loops.
 */
using UnityEngine;

public class Background_1_SideScreen : MonoBehaviour {

    Vector3 vel;
    Vector3 pos;

    // Use this for initialization
    void Start ()
    {
        vel.y = -30f;
        pos.y = 90f;
	}
	
	void FixedUpdate ()
    {
        this.transform.position += vel * Time.deltaTime;

        if(this.transform.position.y <= -45)
        {
            this.transform.position += pos;
        }
	}
}
