/*
 * Spawns each stretch of the level ahead of the object tagged Polix. Every fixed step, FixedUpdate
 * checks whether the spawner is less than 875 units ahead of Polix. If it is, FixedUpdate fills
 * the stretch once, either with SpawnEnemy (drones, fly swarms, pod robots and a high floor) or
 * with LaserLevel (one prebuilt laser layout). Both paths add a lightning pattern through
 * LightningSelector. The spawned flag blocks further spawning until Polix leaves the trigger,
 * which moves the spawner 6400 units on and raises count, the round number that later choices
 * depend on.
 */
using UnityEngine;

public class EnemySpawner : MonoBehaviour {

	//triggers

	Vector3 pos;

	/// <summary>
	/// Rounds completed: starts at 0 and rises by one each time Polix leaves the trigger. Round 0
	/// gets a fixed opening layout, and later rounds pick their content by this value.
	/// </summary>
	int count;

	//robot spawning
	public GameObject Drone;
	public GameObject PosiDrone;
	private GameObject DroneClone;


	//robot flies
	public GameObject FlySwarm_0;
	private GameObject FlySwarmClone;

	//robot floors
	public GameObject HighFloor;
	private GameObject HighFloorClone;

	public GameObject FlySwarm_1;
	public GameObject FlySwarm_2;
	public GameObject FlySwarm_3;


	//lightning
	public GameObject LightningPattern_0;
	public GameObject LightningPattern_1;
	public GameObject LightningPattern_2;
	private GameObject LightningPattern;

	//robot walk status
	public GameObject PodRobot;
	private GameObject PodRobotClone;

	//level layout

	public GameObject LaserLevel_0;
	public GameObject LaserLevel_1;
	public GameObject LaserLevel_2;
	public GameObject LaserLevel_3;
	public GameObject LaserLevel_4;
	public GameObject LaserLevel_5;
	public GameObject LaserLevel_6;
	public GameObject LaserLevel_7;
	public GameObject LaserLevel_8;
	private GameObject LaserLevelClone;

	private int lightningSelector;
	private int laserSelector;

	int robotFlySelector;

	/// <summary>
	/// Shared working position: SpawnEnemy, LightningSelector and LaserLevel set it, and
	/// RobotFlySelector spawns wherever it points, so it must be set before each RobotFlySelector
	/// call.
	/// </summary>
	Vector3 spawnPoint;

	/// <summary>
	/// True once the current round has been filled. Every spawn path checks it and only
	/// OnTriggerExit2D clears it, so each round spawns at most once even though FixedUpdate keeps
	/// firing.
	/// </summary>
	bool spawned;

	bool highFloor;

	/// <summary>
	/// Round type for the current step; LightningSelector reads this flag to choose its offsets.
	/// </summary>
	bool laserLevel;

	int choose;

	private LED_Screen player;

	int spawnDrone;
	
	// Use this for initialization
	void Start () {
		//triggers
		spawned = false;
		highFloor = false;
		laserLevel = false;

		count = 0;

	}//end start


	void FixedUpdate () {
		// Runs only while the spawner lies less than 875 units ahead of Polix in x, which also
		// holds once Polix has passed it.
		if ((this.transform.position.x - GameObject.FindGameObjectWithTag ("Polix").transform.position.x) < 875) {
			if(count >= 1)
			{
				// Random.Range with ints excludes the upper bound, so choose is 0 or 1: an even
				// split between a high-floor round and a laser round.
				choose = Random.Range(0, 2);
				if(choose == 1 && spawned == false)
				{
					highFloor = true;
				}
				else if(choose == 0 && spawned == false)
				{
					laserLevel = true;
				}
				
				if(highFloor == true)
				{
					SpawnEnemy();
					highFloor = false;
					laserLevel = false;
				}
				else if(laserLevel == true)
				{
					LaserLevel ();
					// The flags are cleared after the call, not before, because LightningSelector
					// inside LaserLevel must still see laserLevel as true.
					highFloor = false;
					laserLevel = false;
				}
			}
			else
			{
				// Round 0 always uses SpawnEnemy's opening layout; the spawned check inside it
				// stops repeats on later steps.
				SpawnEnemy();
			}
		}
	}//end fixedUpdate

	void SpawnEnemy()
	{
		spawnPoint = transform.position;

		//spawn first item instantly
		if (count == 0 && spawned == false) {
			// Opening layout: a PosiDrone and a fly swarm 400 units apart in random order,
			// starting 400 units behind the spawner, then a second swarm 300 to 399 units further
			// on. For example, a spawner at x 0 gives items at -400, 0 and 300..399.
			spawnPoint.x -= 400;
			
			if(Random.Range(0, 2) == 1)
			{
				spawnPoint.y = Random.Range (-50, 50);
				DroneClone = (GameObject)Instantiate(PosiDrone, spawnPoint, Quaternion.identity);
				spawnPoint.x+= 400;
				spawnPoint.y = Random.Range (-30, 30);
				RobotFlySelector();
			}
			else
			{
				spawnPoint.y = Random.Range (-30, 30);
				RobotFlySelector();
				spawnPoint.x+= 400;
				spawnPoint.y = Random.Range (-50, 50);
				DroneClone = (GameObject)Instantiate(PosiDrone, spawnPoint, Quaternion.identity);
			}
			
			spawnPoint.x += Random.Range(300, 400);
			spawnPoint.y = Random.Range (-30, 30);
			RobotFlySelector();

			//lightning spawn
			LightningSelector();
			
			//controler for when to spawn level objects
			spawned = true;
		}//end if spawned once
		else if (count > 0 && spawned == false) {
			
			// Gives 0..9. Values 0 to 6 spawn a PosiDrone (7 in 10) and values 7 to 9 spawn a
			// Drone (3 in 10).
			spawnDrone = Random.Range(0, 10);
			
			// Later rounds start 500 units behind the spawner, with the drone and swarm 300 apart.
			// For example, a spawner at x 6400 puts them at 5900 and 6200.
			spawnPoint.x-=500;
			
			if(Random.Range(0, 2) == 1)
			{
				spawnPoint.y = Random.Range(-10, 50);
				if(spawnDrone >= 0 && spawnDrone <= 6)
				{
					DroneClone = (GameObject)Instantiate(PosiDrone, spawnPoint, Quaternion.identity);
				}
				else
				{
					DroneClone = (GameObject)Instantiate(Drone, spawnPoint, Quaternion.identity);
				}
				spawnPoint.x+= 300;
				spawnPoint.y = Random.Range(10, 30);
				RobotFlySelector();
			}
			else
			{
				spawnPoint.y = Random.Range(10, 30);
				RobotFlySelector();
				spawnPoint.x+= 300;
				spawnPoint.y = Random.Range(-10, 50);
				if(spawnDrone >= 0 && spawnDrone <= 6)
				{
					DroneClone = (GameObject)Instantiate(PosiDrone, spawnPoint, Quaternion.identity);
				}
				else
				{
					DroneClone = (GameObject)Instantiate(Drone, spawnPoint, Quaternion.identity);
				}
			}
			
			// Rounds 1 and 2 end with a third fly swarm. From round 3 a pod robot appears instead,
			// either alone at a random height or 450 units on at y 40, paired with FlySwarm_3 at y
			// 0.
			if(count<=2)
			{
				spawnPoint.y = Random.Range(10, 30);
				spawnPoint.x += Random.Range(400, 500);
				RobotFlySelector();
			}
			else if(count > 2)
			{
				if(Random.Range(0, 2) == 1)
				{
					spawnPoint.y = Random.Range(-10, 50);
					spawnPoint.x += Random.Range(400, 500);
					PodRobotClone = (GameObject)Instantiate(PodRobot, spawnPoint, Quaternion.identity);
				}
				else
				{
					spawnPoint.x+=450;
					spawnPoint.y = 40;
					PodRobotClone = (GameObject)Instantiate(PodRobot, spawnPoint, Quaternion.identity);
					spawnPoint.y = 0;
					FlySwarmClone = (GameObject)Instantiate(FlySwarm_3, spawnPoint, Quaternion.identity);
				}
			}
			
			
			// The high floor is placed from the spawner's own position, not from spawnPoint's
			// running x, so it sits 120 units behind the spawner at a fixed height whatever came
			// before.
			spawnPoint.x = this.transform.position.x - 120;
			spawnPoint.y = -55.5f;
			HighFloorClone = (GameObject)Instantiate(HighFloor, spawnPoint, Quaternion.identity);
			
			
			//lightning spawn
			LightningSelector();
		
			spawned = true;
		}//end else if spawned multiple times
	
	}//end spawn enemy

	/// <summary>
	/// Picks a lightning prefab with a 0..9 roll and places it relative to the spawner, resetting
	/// spawnPoint first. Outside laser rounds: a roll below 5 gives pattern 0 at x-200.5, 5 to 8
	/// gives pattern 1 at x-200, and 9 gives pattern 2 at the spawner itself, raised to y 20 from
	/// round 1 on. In laser rounds: below 6 gives pattern 0 at x-550.5, otherwise pattern 1 at
	/// x-550.
	/// </summary>
	void LightningSelector ()
	{
		lightningSelector = Random.Range (0, 10);
		spawnPoint = transform.position;
		if(laserLevel == false)
		{
			if(count >= 1)
			{
				spawnPoint.y = 20;
			}
			if(lightningSelector < 5)
			{
				spawnPoint.x-=200.5f;
				LightningPattern = (GameObject)Instantiate(LightningPattern_0, spawnPoint, Quaternion.identity);
			}
			else if(lightningSelector < 9)
			{
				spawnPoint.x-=200;
				LightningPattern = (GameObject)Instantiate(LightningPattern_1, spawnPoint, Quaternion.identity);
			}
			else
			{
				LightningPattern = (GameObject)Instantiate(LightningPattern_2, spawnPoint, Quaternion.identity);
			}
		}
		else if(laserLevel == true)
		{
			if(lightningSelector < 6)
			{
				spawnPoint.x-=550.5f;
				LightningPattern = (GameObject)Instantiate(LightningPattern_0, spawnPoint, Quaternion.identity);
			}
			else
			{
				spawnPoint.x-=550;
				LightningPattern = (GameObject)Instantiate(LightningPattern_1, spawnPoint, Quaternion.identity);
			}
		}
		
	}//end lightning selector

	/// <summary>
	/// Spawns one of four fly swarm prefabs, each with a 1 in 4 chance, at the current spawnPoint.
	/// </summary>
	void RobotFlySelector ()
	{
		robotFlySelector = Random.Range (0, 4);
		if (robotFlySelector == 0) {
			FlySwarmClone = (GameObject)Instantiate (FlySwarm_0, spawnPoint, Quaternion.identity);
		} else if (robotFlySelector == 1) {
			FlySwarmClone = (GameObject)Instantiate (FlySwarm_1, spawnPoint, Quaternion.identity);
		} else if (robotFlySelector == 2) {
			FlySwarmClone = (GameObject)Instantiate (FlySwarm_2, spawnPoint, Quaternion.identity);
		} else {
			FlySwarmClone = (GameObject)Instantiate (FlySwarm_3, spawnPoint, Quaternion.identity);
		}
	}//end robot fly selector

	/// <summary>
	/// Places one laser layout 50.5 units behind the spawner, choosing the prefab pair by round.
	/// Count 1-2 gives layout 0 or 1, 3-4 gives 2 or 3, 5-6 gives 4 or 5, and 7-8 gives 6 or 7;
	/// from 9 on, a three-way roll picks among 6, 7 and 8. FixedUpdate only calls this once count
	/// is at least 1.
	/// </summary>
	void LaserLevel ()
	{
		spawnPoint = transform.position;
		spawnPoint.x -= 50.5f;
		
		//set a variance
		
		laserSelector = Random.Range (0, 2);
		
		if (count < 3) {
			if (laserSelector == 1 && spawned == false) {
				LaserLevelClone = (GameObject)Instantiate (LaserLevel_0, spawnPoint, Quaternion.identity);
				//lightning spawn
				LightningSelector ();
				spawned = true;
			} else if (laserSelector == 0 && spawned == false) {
				LaserLevelClone = (GameObject)Instantiate (LaserLevel_1, spawnPoint, Quaternion.identity);
				//lightning spawn
				LightningSelector ();
				spawned = true;
			}
		} else if (count < 5) {
			if (laserSelector == 1 && spawned == false) {
				LaserLevelClone = (GameObject)Instantiate (LaserLevel_2, spawnPoint, Quaternion.identity);
				//lightning spawn
				LightningSelector ();
				spawned = true;
			} else if (laserSelector == 0 && spawned == false) {
				LaserLevelClone = (GameObject)Instantiate (LaserLevel_3, spawnPoint, Quaternion.identity);
				//lightning spawn
				LightningSelector ();
				spawned = true;
			}
		} else if (count < 7) {
			if (laserSelector == 1 && spawned == false) {
				LaserLevelClone = (GameObject)Instantiate (LaserLevel_4, spawnPoint, Quaternion.identity);
				//lightning spawn
				LightningSelector ();
				spawned = true;
			} else if (laserSelector == 0 && spawned == false) {
				LaserLevelClone = (GameObject)Instantiate (LaserLevel_5, spawnPoint, Quaternion.identity);
				//lightning spawn
				LightningSelector ();
				spawned = true;
			}
		} else if (count < 9) {
			if (laserSelector == 1 && spawned == false) {
				LaserLevelClone = (GameObject)Instantiate (LaserLevel_6, spawnPoint, Quaternion.identity);
				//lightning spawn
				LightningSelector ();
				spawned = true;
			} else if (laserSelector == 0 && spawned == false) {
				LaserLevelClone = (GameObject)Instantiate (LaserLevel_7, spawnPoint, Quaternion.identity);
				//lightning spawn
				LightningSelector ();
				spawned = true;
			}
		} else {
			// Rerolls over 0..2 so that the last band can reach LaserLevel_8.
			laserSelector = Random.Range(0, 3);
			if(laserSelector == 0 && spawned == false)
			{
				LaserLevelClone = (GameObject)Instantiate (LaserLevel_6, spawnPoint, Quaternion.identity);
				//lightning spawn
				LightningSelector ();
				spawned = true;
			}
			else if(laserSelector == 1 && spawned == false)
			{
				LaserLevelClone = (GameObject)Instantiate (LaserLevel_7, spawnPoint, Quaternion.identity);
				//lightning spawn
				LightningSelector ();
				spawned = true;
			}
			else if(laserSelector == 2 && spawned == false)
			{
				LaserLevelClone = (GameObject)Instantiate (LaserLevel_8, spawnPoint, Quaternion.identity);
				//lightning spawn
				LightningSelector ();
				spawned = true;
			}
		}
	}//end LaserLevel

	/// <summary>
	/// Returns the number of rounds Polix has passed through.
	/// </summary>
	public int GetCount()
	{
		return count;
	}//end getCount
	
	/// <summary>
	/// Ends a round when Polix leaves this trigger. It clears the round flags so FixedUpdate can
	/// spawn again, jumps the spawner 6400 units ahead and increments count, which the next round's
	/// choices use.
	/// </summary>
	void OnTriggerExit2D (Collider2D col){
		if (col.gameObject.tag == "Polix") {

			//reset level controls
			highFloor = false;
			laserLevel = false;
			spawned = false;

			pos = this.gameObject.transform.position;
			
			//before the spawner needs to spawn the next round
			pos.x += 6400;
			
			this.gameObject.transform.position = pos;//width
			
			count++;
		}//end if its going to trigger another level
	}//end on triggerExit
}//end EnemySpawner
