/*
 * Scrolls a side-screen tile horizontally and wraps it, choosing direction from its parent's tag:
 * under "Background_3_SideScreenLeft" it moves right, otherwise left. The wrap point is measured
 * from the parent's current x on every step, so the loop follows the parent if it moves.
 */
using UnityEngine;

public class Background_3_SideScreen : MonoBehaviour {

    Vector3 vel;
    Vector3 pos;

    float offset;

	// Use this for initialization
	void Start ()
    {
		if(this.transform.parent.gameObject.tag == "Background_3_SideScreenLeft")
        {
            vel.x = 30f;
            pos.x = -48f;
        }
        else
        {
            vel.x = -30f;
            pos.x = 48f;
        }
	}
	
	void FixedUpdate ()
    {
		if(this.transform.parent.gameObject.tag == "Background_3_SideScreenLeft")
        {
            offset = transform.parent.gameObject.transform.position.x;
            this.transform.position += vel * Time.deltaTime;
            // Example with the parent at x = 0: a tile moving right passes x = 24 and jumps by -48
            // to about -24.
            if(this.transform.position.x >= (offset + 24))
            {
                this.transform.position += pos;
            }
        }
        else
        {
            offset = transform.parent.gameObject.transform.position.x;
            this.transform.position += vel * Time.deltaTime;
            if(this.transform.position.x <= (offset - 24))
            {
                this.transform.position += pos;
            }
        }
	}
}
