/*
 * Every half second of physics time, spawns a copy of Smoke at each of the scene objects named
 * SmokeSpawn_1 and SmokeSpawn_2.
 */
using UnityEngine;

public class StartBackground : MonoBehaviour {
    private float smokeSpawnTime;
    public GameObject Smoke;
    private GameObject SmokeClone;
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {

        SmokeYoAssNigga();
    }

    void SmokeYoAssNigga()
    {
        // smokeSpawnTime starts at 0, so the first physics step spawns at once; each step then
        // subtracts Time.deltaTime until it reaches 0 again.
        if (smokeSpawnTime <= 0)
        {
            smokeSpawnTime = 0.5f;
            SmokeClone = (GameObject)Instantiate(Smoke, GameObject.Find("SmokeSpawn_1").transform.position, Quaternion.identity);
            SmokeClone = (GameObject)Instantiate(Smoke, GameObject.Find("SmokeSpawn_2").transform.position, Quaternion.identity);
        }
        smokeSpawnTime -= Time.deltaTime;
    }
}
