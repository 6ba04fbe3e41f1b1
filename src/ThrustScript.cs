/*
 * Tracks whether a control is held: Pressed sets held, NotPressed clears it.
 */
using UnityEngine;

public class ThrustScript : MonoBehaviour
{
    public bool held;
	
    public void Pressed()
    {
        held = true;
    }

    public void NotPressed()
    {
        held = false;
    }

}
