/*
 * Spawns a showcase at ShowcaseSpawnPoint each time the EnemySpawner count on BackgroundSegment_1
 * increases. Even counts get a drone case and odd counts a fly case.
 */
using UnityEngine;

public class Showcase : MonoBehaviour
{
	private EnemySpawner player;

	public GameObject DroneCase;
	public GameObject FlyCase;
	private GameObject ShowcaseClone;

	public bool showcaseSpawned;

	private int showcaseChange;

	// Use this for initialization
	void Start ()
	{
		player = (EnemySpawner)GameObject.Find("BackgroundSegment_1").GetComponent(typeof(EnemySpawner));
		showcaseSpawned = false;
	}

	void FixedUpdate() {
		// Comparing with last step's count detects an increase. On the first step showcaseSpawned
		// is still false from Start, so one case spawns at once.
		if(player.GetCount () > showcaseChange) {
			showcaseSpawned = false;
		}
		
		if(player.GetCount () % 2 == 0 && showcaseSpawned == false) {
			ShowcaseClone = (GameObject)Instantiate (DroneCase, GameObject.Find ("ShowcaseSpawnPoint").transform.position, Quaternion.identity);
			showcaseSpawned = true;
		}
		else if(player.GetCount () % 2 == 1 && showcaseSpawned == false) {
			ShowcaseClone = (GameObject)Instantiate (FlyCase, GameObject.Find ("ShowcaseSpawnPoint").transform.position, Quaternion.identity);
			showcaseSpawned = true;
		}
		showcaseChange = player.GetCount ();
	}
}
