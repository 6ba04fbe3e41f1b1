/*
 * Sets the camera's orthographic size from the screen aspect at start, and while the public shake
 * flag is on, swings the camera left and right between x = -1 and 1 at 100 units per second.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    Vector3 cameraVel;
    float limit;

    float aspect;

    HitBox player;

    public bool shake;


    // Use this for initialization
    void Start()
    {
        cameraVel.x = 100f;
        limit = 1.0f;

        aspect = (float)Screen.width / (float)Screen.height;

        // Examples: 4:3 (1.33) gives 107, 3:2 (1.5) gives 95, 16:10 (1.6) gives 89, 16:9 (1.78)
        // gives 80.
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

        player = (HitBox)GameObject.FindGameObjectWithTag("HitBox").GetComponent(typeof(HitBox));
    }

    void FixedUpdate()
    {
        if (shake)
        {
            ShakeYourBooty();
        }
    }

    void ShakeYourBooty()
    {
        // Direction flips once x reaches either bound, so each step can overshoot slightly by one
        // step's movement.
        if (this.transform.position.x >= limit || this.transform.position.x <= -limit)
        {
            cameraVel = -cameraVel;
        }

        this.transform.position += cameraVel * Time.deltaTime;
    }
}
