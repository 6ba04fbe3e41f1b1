/*
 * Loads the "LanviVex" scene once more than 0.3 seconds have passed.
 */
using UnityEngine;

public class ChangeScene : MonoBehaviour {

    float timer;

    // Use this for initialization
    void Start ()
    {
		
	}
	
	void FixedUpdate ()
    {
        if(timer > 0.3)
        {
            Application.LoadLevel("LanviVex");
        }

        timer += Time.deltaTime;
	}
}
