/*
 * Opens a pair of doors when Door() is called: the bottom door slides down and the top door up at
 * 15 units per second until the bottom one reaches y = -62.
 */
using UnityEngine;

public class DoorOpen : MonoBehaviour
{
    bool openDoor;

    Vector3 doorOpenVel;

    public bool buttonsActivated;

    // Use this for initialization
    void Start()
    {
        doorOpenVel.y = 15f;
    }

    void FixedUpdate()
    {
        if (openDoor)
        {
            // Both doors are looked up by tag on every step while opening.
            if (GameObject.FindGameObjectWithTag("BottomDoor").transform.position.y > -62)
            {
                GameObject.FindGameObjectWithTag("BottomDoor").transform.position -= doorOpenVel * Time.deltaTime;
                GameObject.FindGameObjectWithTag("TopDoor").transform.position += doorOpenVel * Time.deltaTime;
            }
            else
            {
                // buttonsActivated is read by ArrowMove, which removes the horizontal arrows once
                // it is set.
                buttonsActivated = true;
                GetComponent<AudioSource>().Stop();
            }


        }
    }

    public void Door()
    {
        openDoor = true;

        if(PlayerPrefs.GetInt("Sound") == 0)
        {
            GetComponent<AudioSource>().Play();
        }
    }

}
