/*
 * Plays its sound when the "Sound" preference is 0, then destroys the sparks object after 0.3
 * seconds.
 */
using UnityEngine;

public class DestroySparks : MonoBehaviour {

    float destroyTime = 0.3f;

    public AudioSource Sound;
	// Use this for initialization
	void Start ()
    {
        if(PlayerPrefs.GetInt("Sound") == 0)
        {
            Sound.Play();
        }
	}
	
	void FixedUpdate ()
    {
        destroyTime -= Time.deltaTime;

        if(destroyTime <= 0)
        {
            Destroy(this.gameObject);
        }
	}
}
