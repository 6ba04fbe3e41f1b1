/*
 * A one-second effect that plays its sound if the "Sound" preference is 0 (also the default when
 * unset) and drifts with the player's velocity so it keeps pace with the player.
 */
using UnityEngine;

public class DeleteTwinkle : MonoBehaviour {

    float lifeTime;
    Polix player;

    Vector3 vel;

    // Use this for initialization
    void Start ()
    {
        lifeTime = 1;
        player = (Polix)GameObject.FindGameObjectWithTag("Polix").GetComponent(typeof(Polix));

        if(GetComponent<AudioSource>() != null && PlayerPrefs.GetInt("Sound") == 0)
        {
            GetComponent<AudioSource>().Play();
        }
    }

    void FixedUpdate ()
    {
        // After game over the effect stops moving but still expires.
        if (!player.gameover)
        {
            vel = player.Polix_Velocity;
            this.transform.position += vel * Time.deltaTime;
        }
        lifeTime -= Time.deltaTime;

        if(lifeTime <= 0)
        {
            Destroy(this.gameObject);
        }


	}
}
