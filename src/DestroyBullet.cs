/*
 * Moves an enemy bullet left at 150 units per second and destroys it after 2.5 seconds.
 */
using UnityEngine;

public class DestroyBullet : MonoBehaviour
{
    Vector3 bulletVel;

    float lifeTime = 2.5f;

    // Use this for initialization
    void Start()
    {
        bulletVel.x = -150f;
    }

    void FixedUpdate()
    {
        if (lifeTime <= 0)
        {
            Destroy(this.gameObject);
        }

        lifeTime -= Time.deltaTime;

        this.transform.position += bulletVel * Time.deltaTime;

    }
}
