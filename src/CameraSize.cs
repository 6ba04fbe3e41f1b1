/*
 * Sets the attached camera's orthographic size once at start from the screen's width-to-height
 * ratio, using the same bands as the shaking camera.
 */
using UnityEngine;

public class CameraSize : MonoBehaviour
{
    float aspect;

    // Use this for initialization
    void Start ()
    {
        aspect = (float)Screen.width / (float)Screen.height;

        // Example: 1920 by 1200 gives 1.6, which falls in the third band and yields 89.
        if (aspect <= 1.35)
        {
            this.GetComponent<Camera>().orthographicSize = 107;
        }
        else if (aspect <= 1.51)
        {
            this.GetComponent<Camera>().orthographicSize = 95;

        }
        else if (aspect <= 1.61)
        {
            this.GetComponent<Camera>().orthographicSize = 89;
        }
        else if (aspect <= 1.7)
        {
            this.GetComponent<Camera>().orthographicSize = 85.5f;
        }
        else
        {
            this.GetComponent<Camera>().orthographicSize = 80;

        }
    }

    void FixedUpdate ()
    {
		
	}
}
