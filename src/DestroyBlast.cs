using UnityEngine;

public class DestroyBlast : MonoBehaviour {

    float lifeTime;

    // Use this for initialization
    void Start ()
    {
        lifeTime = 2;

        // Plays only with sound enabled (0) and an AudioSource present; it is removed after 2
        // seconds.
        if(PlayerPrefs.GetInt("Sound") == 0 && GetComponent<AudioSource>() != null)
        {
            GetComponent<AudioSource>().Play();
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        if(lifeTime <= 0)
        {
            Destroy(this.gameObject);
        }

        lifeTime -= Time.deltaTime;
	}
}
