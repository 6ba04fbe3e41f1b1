/*
 * Moves an arrow sprite along one of three directions and loops it over a short stretch, picking
 * the direction from the object's rotation at start. Motion and the loop reset only apply on some
 * physics steps, through a shared step counter. When the DoorOpen component on the "DoorButton"
 * object reports its doors fully open, the two horizontal arrows remove themselves.
 */
using UnityEngine;

public class ArrowMove : MonoBehaviour
{
    Vector3 vel;
    Vector3 pos;

    bool arrow_0 = false;
    bool arrow_1 = false;
    bool arrow_2 = false;

    int count = 0;

    DoorOpen player;

    // Use this for initialization
    void Start()
    {
        player = (DoorOpen)GameObject.FindGameObjectWithTag("DoorButton").GetComponent(typeof(DoorOpen));

        // rotation.y here is the quaternion's y component, not an Euler angle; an unrotated arrow
        // moves right, any y rotation moves left, and a z rotation moves up.
        if (this.transform.rotation.y == 0 && this.transform.rotation.eulerAngles.z == 0)
        {
            arrow_0 = true;
            vel.x = 30f;
        }
        else if(this.transform.rotation.y != 0)
        {
            arrow_1 = true;
            vel.x = -30f;
        }
        else if(this.transform.rotation.z != 0)
        {
            arrow_2 = true;
            vel.y = 30f;
        }


    }

    void FixedUpdate()
    {
        // The arrow moves only on even steps, so its effective speed is half of vel.
        if (count % 2 == 0)
        {
            this.transform.position += vel * Time.deltaTime;
        }

        pos = this.transform.position;

        if (arrow_0)
        {
            if (this.transform.position.x >= -93)
            {
                pos.x = (-96);
            }
        }
        else if (arrow_1)
        {
            if (this.transform.position.x <= -53)
            {
                pos.x = (-50);
            }
        }
        else if (arrow_2)
        {
            if (this.transform.position.y >= 57)
            {
                pos.y = 54;
            }
        }

        // pos starts as the current position, so writing it back changes nothing unless the wrap
        // above fired; the wrap takes effect only on every fourth step, e.g. a right arrow past x
        // = -93 jumps back to -96 then.
        if (count % 4 == 0)
        {
            this.transform.position = pos;
        }

        count++;

        if (player.buttonsActivated)
        {
            // The upward arrow is kept after the doors open.
            if (arrow_0 || arrow_1)
            Destroy(this.gameObject);
        }
    }
}
