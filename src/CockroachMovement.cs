using UnityEngine;

public class CockroachMovement : MonoBehaviour {

    Vector3 vel;

    // Use this for initialization
    void Start ()
    {
        // Moves diagonally up and left at 30 units per second on each axis, paced by frame time.
        vel.x = -30;
        vel.y = 30;
    }
	
	// Update is called once per frame
	void Update ()
    {
        this.transform.position += vel * Time.deltaTime;
	}
}
