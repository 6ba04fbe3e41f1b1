/*
 * Each test starts from a running game: the constructor builds the scene, taps to start, and keeps
 * the hero, the ScoreBoard found by tag and the EnemySpawner on BackgroundSegment_1, whose prefab
 * fields supply the enemies. Ahead places a prefab in front of the hero and runs a frame, and
 * Touch or Leave delivers the contact to both sides, so no physics step is needed. Roll fixes the
 * next Random.Range for drops and spawns, and the asserts read health, energy, lightningPoints,
 * gravity, boundaries and power-up flags. Power-ups are forced by setting a flag with powerUpTime
 * 20.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The game's rules through the example's game scene, the test delivering each contact.</summary>
public class RulesTests : EngineTest
{
	readonly Polix hero;
	readonly ScoreBoard board;
	readonly EnemySpawner spawner;

	public RulesTests()
	{
		hero = StartGame();
		Tap();
		board = GameObject.FindGameObjectWithTag("ScoreBoard").GetComponent<ScoreBoard>();
		spawner = GameObject.Find("BackgroundSegment_1").GetComponent<EnemySpawner>();
	}

	/// <summary>
	/// The frame after spawning lets the new object run its first frame before it is touched.
	/// </summary>
	GameObject Ahead(GameObject prefab, float dx = 100, float y = 0)
	{
		GameObject spawned = Spawn(prefab, hero.transform.position.x + dx, y);
		Engine.Run(1);
		return spawned;
	}

	[Fact]
	public void ShotsHitDronesFliesAndPods()
	{
		GameObject floor = Ahead(spawner.HighFloor);
		// Index 0 of GetComponentsInChildren is the floor's own transform, so [1] is its first
		// child; the bullet is gone the next frame and a SmallBlast is left.
		Touch(Ahead(hero.Bullet), floor.GetComponentsInChildren<Transform>()[1].gameObject);
		Engine.Run(1);
		Assert.Null(GameObject.Find("Bullet(Clone)"));
		Assert.NotNull(GameObject.Find("SmallBlast(Clone)"));

		Input.Press(KeyCode.A);
		Engine.Run(1);
		Input.Release(KeyCode.A);
		GameObject bullet = GameObject.Find("Bullet(Clone)");
		GameObject drone = Ahead(spawner.Drone);
		Touch(bullet, drone);
		Assert.NotNull(GameObject.Find("Battery_Red(Clone)"));
		// A shot drone drops a red battery and is thrown above y 400.
		Assert.True(drone.transform.position.y > 400);
		Engine.Run(1);
		Assert.Null(GameObject.Find("Bullet(Clone)"));

		Touch(hero.gameObject, Ahead(spawner.PosiDrone));
		// Touching a drone costs the hero 15 health.
		Assert.Equal(85, hero.health);

		GameObject swarm = Ahead(spawner.FlySwarm_1);
		Touch(Ahead(hero.Bullet), swarm.GetComponentsInChildren<RobotFly>()[0].gameObject);
		Assert.Equal(20, hero.lightningPoints);
		board.multiplier = true;
		board.powerUpTime = 20;
		// A shot fly gives 20 points, and 40 with the multiplier on, so 20 + 40 = 60.
		Touch(Ahead(hero.Bullet), swarm.GetComponentsInChildren<RobotFly>()[1].gameObject);
		Assert.Equal(60, hero.lightningPoints);
		board.multiplier = false;

		GameObject pod = Ahead(spawner.PodRobot, 400);
		PodRobot podRobot = pod.GetComponent<PodRobot>();
		Touch(Ahead(hero.Bullet), pod);
		// A bullet brings the pod to 40 health and a power bullet to 0 with 200 points; hits after
		// that give none, and the pod is removed within 40 frames.
		Assert.Equal(40, podRobot.health);
		Touch(Ahead(hero.PowerBullet), pod);
		Assert.Equal(0, podRobot.health);
		Assert.Equal(260, hero.lightningPoints);
		Touch(Ahead(hero.Bullet), pod);
		Assert.Equal(260, hero.lightningPoints);
		Engine.Run(40);
		Assert.Null(GameObject.Find("PodRobot(Clone)"));
	}

	[Fact]
	public void ThePowerBulletPowerUpChangesTheShotAndBulletsOutrunTheHero()
	{
		board.powerBullet = true;
		board.powerUpTime = 20;
		GameObject.Find("ShootButton").GetComponent<ShootScript>().Shoot();
		Engine.Run(1);
		Assert.Null(GameObject.Find("Bullet(Clone)"));
		GameObject power = GameObject.Find("PowerBullet(Clone)");
		// The power bullet replaces the normal shot and energy reads 98 after it.
		Assert.Equal(98, hero.energy);
		float x = power.transform.position.x;
		Engine.Run(1);
		// The power bullet moves 210 units a second and the normal bullet 240.
		Assert.Equal(210 * Time.deltaTime, power.transform.position.x - x, 0.01f);

		board.powerBullet = false;
		Engine.Run(150);
		GameObject.Find("ShootButton").GetComponent<ShootScript>().Shoot();
		Engine.Run(1);
		GameObject bullet = GameObject.Find("Bullet(Clone)");
		x = bullet.transform.position.x;
		Engine.Run(1);
		Assert.Equal(240 * Time.deltaTime, bullet.transform.position.x - x, 0.01f);
		Engine.Run(124);
		// The normal bullet lasts 125 to 126 frames after its measured step.
		Assert.NotNull(GameObject.Find("Bullet(Clone)"));
		Engine.Run(2);
		Assert.Null(GameObject.Find("Bullet(Clone)"));
	}

	[Fact]
	public void DronesDropGreenOrBlueBatteriesAndTheShieldBlocksThem()
	{
		// Roll(7, 10) makes the next draw from 0 to 9 give 7, a green battery; 8 gives blue.
		Roll(7, 10);
		Touch(Ahead(hero.Bullet), Ahead(spawner.PosiDrone));
		Assert.NotNull(GameObject.Find("Battery_Green(Clone)"));
		Roll(8, 10);
		Touch(Ahead(hero.PowerBullet), Ahead(spawner.PosiDrone));
		Assert.NotNull(GameObject.Find("Battery_Blue(Clone)"));
		// The power bullet is not used up by the drone.
		Assert.NotNull(GameObject.Find("PowerBullet(Clone)"));

		GameObject shield = Ahead(board.PowerShield);
		GameObject drone = Ahead(spawner.PosiDrone);
		Touch(shield, drone);
		// A shield contact costs the hero nothing and throws the drone above y 400.
		Assert.Equal(100, hero.health);
		Assert.True(drone.transform.position.y > 400);
	}

	[Fact]
	public void PodsFireNearTheCameraAndKillTheHeroUnlessShielded()
	{
		Transform camera = GameObject.FindGameObjectWithTag("MainCamera").transform;
		// At 200 in front of the camera the pod does not fire; at 130 it fires within a frame and
		// again 49 to 53 frames later.
		GameObject pod = Ahead(spawner.PodRobot, camera.position.x + 200 - hero.transform.position.x);
		Assert.Empty(Object.FindObjectsOfType<PodBlast>());
		pod.transform.position = new Vector3(camera.position.x + 130, 0);
		Engine.Run(1);
		Assert.Single(Object.FindObjectsOfType<PodBlast>());
		Engine.Run(48);
		Assert.Single(Object.FindObjectsOfType<PodBlast>());
		Engine.Run(4);
		Assert.Equal(2, Object.FindObjectsOfType<PodBlast>().Length);

		board.powerShield = true;
		float health = hero.health;
		Touch(hero.gameObject, pod);
		Assert.Equal(health, hero.health);
		board.powerShield = false;
		Touch(hero.gameObject, pod);
		// Without the shield, touching the pod takes all the hero's health.
		Assert.Equal(0, hero.health);
	}

	[Fact]
	public void FreezeStopsEnemies()
	{
		board.freezeEnemy = true;
		board.powerUpTime = 20;
		GameObject drone = Ahead(spawner.PosiDrone, 300);
		GameObject fly = Ahead(spawner.FlySwarm_0, 300).GetComponentsInChildren<RobotFly>()[0].gameObject;
		GameObject pod = Ahead(spawner.PodRobot, 100);
		Vector3[] before = { drone.transform.position, fly.transform.position, pod.transform.position };
		Engine.Run(60);
		// Over 60 frozen frames no enemy moves and the pod never fires; one frame after the freeze
		// ends the fly moves and the pod fires.
		Assert.Equal(before, new[] { drone.transform.position, fly.transform.position, pod.transform.position });
		Assert.Empty(Object.FindObjectsOfType<PodBlast>());
		board.freezeEnemy = false;
		Engine.Run(1);
		Assert.NotEqual(before[1], fly.transform.position);
		Assert.Single(Object.FindObjectsOfType<PodBlast>());
	}

	[Fact]
	public void BatteriesAndLightning()
	{
		Lightning[] lightning = Ahead(spawner.LightningPattern_0).GetComponentsInChildren<Lightning>();
		Touch(hero.gameObject, lightning[0].gameObject);
		Assert.Equal(1, hero.lightningCount);
		Assert.Equal(20, hero.lightningPoints);
		board.multiplier = true;
		board.powerUpTime = 20;
		Touch(hero.gameObject, lightning[1].gameObject);
		Touch(Ahead(board.PowerShield), lightning[2].gameObject);
		Assert.Equal(3, hero.lightningCount);
		// With the multiplier both the hero's and the shield's lightning give 40, so 20 + 40 + 40
		// = 100.
		Assert.Equal(100, hero.lightningPoints);
		Engine.Run(1);
		Assert.Equal(3, Object.FindObjectsOfType<Lightning>().Length);

		DropBattery drops = spawner.PosiDrone.GetComponent<DropBattery>();
		hero.energy = 50;
		Touch(hero.gameObject, Ahead(drops.Battery_Green));
		// Green adds 30 up to 100, 50 to 80 to 100; blue fills from 10 to 100; red takes 20, 100
		// to 80, and stops at 0 from 15.
		Assert.Equal(80, hero.energy);
		Touch(hero.gameObject, Ahead(drops.Battery_Green));
		Assert.Equal(100, hero.energy);
		hero.energy = 10;
		Touch(hero.gameObject, Ahead(drops.Battery_Blue));
		Assert.Equal(100, hero.energy);
		Touch(hero.gameObject, Ahead(drops.Battery_Red));
		Assert.Equal(80, hero.energy);
		hero.energy = 15;
		Touch(hero.gameObject, Ahead(drops.Battery_Red));
		Assert.Equal(0, hero.energy);
		// Once energy is 0, green and blue batteries no longer raise it.
		Touch(hero.gameObject, Ahead(drops.Battery_Green));
		Touch(hero.gameObject, Ahead(drops.Battery_Blue));
		Assert.Equal(0, hero.energy);
	}

	[Fact]
	public void LaserLevelsGravityAndSlopes()
	{
		GameObject level = Ahead(spawner.LaserLevel_1);
		Touch(hero.gameObject, GameObject.Find("LaserLevelBegin"));
		GameObject film = GameObject.Find("GravityFilm");
		Touch(hero.gameObject, film);
		// The film sets gravity to -450 and leaving it restores -100; leaving the level gives 500
		// points and the level is removed the next frame.
		Assert.Equal(-450, hero.Gravity);
		Leave(hero.gameObject, film);
		Assert.Equal(-100, hero.Gravity);
		Leave(hero.gameObject, level);
		Assert.Equal(500, hero.lightningPoints);
		Engine.Run(1);
		Assert.Null(GameObject.Find("LaserLevel_1(Clone)"));

		level = Ahead(spawner.LaserLevel_7);
		Touch(hero.gameObject, GameObject.Find("LaserLevelBegin"));
		Touch(hero.gameObject, level.GetComponentsInChildren<LaserHolder>()[0].gameObject);
		// A laser costs 10 health; here the film sets gravity to 50 and the Gravity child costs 20
		// and restores -100.
		Assert.Equal(90, hero.health);
		Touch(hero.gameObject, GameObject.Find("GravityFilm"));
		Assert.Equal(50, hero.Gravity);
		Touch(hero.gameObject, level.GetComponentsInChildren<Gravity>()[0].gameObject);
		Assert.Equal(70, hero.health);
		Assert.Equal(-100, hero.Gravity);
		Leave(hero.gameObject, level);
		// Points stay at 500 after this level, unlike the level-1 exit.
		Assert.Equal(500, hero.lightningPoints);

		board.multiplier = true;
		board.powerUpTime = 20;
		Touch(hero.gameObject, GameObject.Find("LaserLevelBegin"));
		Leave(hero.gameObject, Ahead(spawner.LaserLevel_5));
		// With the multiplier on, the exit bonus doubles: 500 + 1000 = 1500.
		Assert.Equal(1500, hero.lightningPoints);

		GameObject pod = Ahead(spawner.PodRobot, 300);
		Touch(hero.gameObject, Spawn(pod.GetComponent<PodRobot>().Bullet, 0, 0));
		// A pod bullet costs the hero 10 health, 70 to 60.
		Assert.Equal(60, hero.health);
	}

	[Fact]
	public void HighFloorSlopesMoveTheFloor()
	{
		GameObject floor = Ahead(spawner.HighFloor);
		GameObject[] parts = floor.GetComponentsInChildren<Transform>().Select(t => t.gameObject).ToArray();
		Touch(hero.gameObject, parts[1]);
		Engine.Run(10);
		// The first slope raises the floor from -58 by a third of the distance covered; at speed
		// 120 and deltaTime 0.02, ten frames add 8, giving -50.
		Assert.Equal(-58 + 10 * hero.Polix_Velocity.x * Time.deltaTime / 3, hero.lowerBoundary, 0.5f);
		Touch(hero.gameObject, parts[2]);
		// The top part sets the floor to -19, the down slope lowers it, and leaving restores -58.
		Assert.Equal(-19, hero.lowerBoundary);
		Touch(hero.gameObject, parts[3]);
		Engine.Run(10);
		Assert.True(hero.lowerBoundary < -19);
		Leave(hero.gameObject, parts[3]);
		Assert.Equal(-58, hero.lowerBoundary);
	}

	/// <summary>
	/// Puts the hero the given distance left of the spawner at y 0.
	/// </summary>
	void Near(EnemySpawner enemySpawner, float distance) => hero.transform.position = new Vector3(enemySpawner.transform.position.x - distance, 0);

	[Fact]
	public void SpawnersSpawnARoundEachTimeTheHeroPasses()
	{
		// The spawner starts a round when the hero is within 870 to 880 of it.
		Near(spawner, 880);
		Engine.Run(1);
		Assert.Null(GameObject.Find("PosiDrone(Clone)"));
		Near(spawner, 870);
		Engine.Run(1);
		Assert.NotNull(GameObject.Find("PosiDrone(Clone)"));
		Assert.NotEmpty(Object.FindObjectsOfType<RobotFly>());
		// The first round has drones, flies, six lightning and a DroneCase.
		Assert.Equal(6, Object.FindObjectsOfType<Lightning>().Length);
		Assert.NotNull(GameObject.Find("DroneCase(Clone)"));

		float x = spawner.transform.position.x;
		Leave(hero.gameObject, spawner.gameObject);
		Assert.Equal(1, spawner.GetCount());
		// Each pass counts a round and moves the spawner 6400 ahead.
		Assert.Equal(x + 6400, spawner.transform.position.x);
		Engine.Run(1);
		Assert.NotNull(GameObject.Find("FlyCase(Clone)"));
		Near(spawner, 870);
		// In round 2 a draw of 1 gives a high floor and no pod; in round 4 a 1 gives a pod, and in
		// round 5 a 0 gives laser level 2 or 3, either of which passes.
		Roll(1, 2);
		Engine.Run(1);
		Assert.NotNull(GameObject.Find("HighFloor(Clone)"));
		Assert.Null(GameObject.Find("PodRobot(Clone)"));

		Leave(hero.gameObject, spawner.gameObject);
		Leave(hero.gameObject, spawner.gameObject);
		Near(spawner, 870);
		Roll(1, 2);
		Engine.Run(1);
		Assert.NotNull(GameObject.Find("PodRobot(Clone)"));
		Leave(hero.gameObject, spawner.gameObject);
		Near(spawner, 870);
		Roll(0, 2);
		Engine.Run(1);
		Assert.True(GameObject.Find("LaserLevel_2(Clone)") != null || GameObject.Find("LaserLevel_3(Clone)") != null);
	}

	[Fact]
	public void TheBannersFollowTheRoundCount()
	{
		GameObject third = GameObject.Find("BackgroundSegment_3");
		Animator led = GameObject.Find("LED_Screen").GetComponent<Animator>();
		// Passes of segment 3 add up: the LED shows Meh after 2, Pro after 4, Legend after 7 and
		// Hacker after 10.
		foreach ((int rounds, string rank) in new[] { (2, "Meh"), (2, "Pro"), (3, "Legend"), (3, "Hacker") })
		{
			for (int i = 0; i < rounds; i++)
				Leave(hero.gameObject, third);
			Engine.Run(1);
			Assert.True(InState(led, rank));
		}
		Animator banner = GameObject.Find("DroneFlyBanner").GetComponent<Animator>();
		// Each pass of segment 2 switches the banner, Fly and then Drone.
		Leave(hero.gameObject, GameObject.Find("BackgroundSegment_2"));
		Engine.Run(1);
		Assert.True(InState(banner, "Fly"));
		Leave(hero.gameObject, GameObject.Find("BackgroundSegment_2"));
		Engine.Run(1);
		Assert.True(InState(banner, "Drone"));
	}

	[Fact]
	public void FortyEightLightningStartAPowerUpThatRunsTwentySeconds()
	{
		Animator meter = GameObject.Find("PowerMeter").GetComponent<Animator>();
		hero.lightningCount = 6;
		Engine.Run(1);
		// The meter steps every 6 lightning: 6 gives step 1, 47 gives step 7, and 48 gives step 8
		// and starts a power-up.
		Assert.True(InState(meter, "PowerUp_1"));
		hero.lightningCount = 47;
		Engine.Run(1);
		Assert.True(InState(meter, "PowerUp_7"));
		Roll(1, 4);
		hero.lightningCount = 48;
		Engine.Run(1);
		Assert.True(board.powerShield);
		Assert.True(InState(meter, "PowerUp_8"));
		Assert.True(board.Sound.isPlaying);
		// The shield moves the floor and ceiling 6 inward, from -58 and 68 to -52 and 62.
		Assert.Equal(-52, hero.lowerBoundary);
		Assert.Equal(62, hero.upperBoundary);
		GameObject shield = GameObject.Find("PowerShield(Clone)");
		Engine.Run(500);
		Assert.Equal(hero.transform.position, shield.transform.position);

		hero.lightningCount = 54;
		Engine.Run(1);
		Roll(2, 4);
		// Another 48 lightning during the shield sets the timer back to 20 but starts no freeze.
		hero.lightningCount = 96;
		Engine.Run(1);
		Assert.False(board.freezeEnemy);
		Assert.Equal(20, board.powerUpTime, 0.05f);
		Engine.Run(990);
		Assert.True(board.powerShield);
		// Stopping the sound first makes the later isPlaying check prove that the power-down sound
		// was started.
		board.Sound.Stop();
		Engine.Run(15);
		Assert.False(board.powerShield);
		Assert.Same(board.PowerDownSound, board.Sound.clip);
		Assert.True(board.Sound.isPlaying);
		Assert.Equal(-58, hero.lowerBoundary);
		Assert.Equal(68, hero.upperBoundary);
		Assert.NotNull(GameObject.Find("PowerShield(Clone)"));
		Engine.Run(60);
		// The shield object stays for a time after the power-down and is gone within 60 frames.
		Assert.Null(GameObject.Find("PowerShield(Clone)"));
		Assert.False(board.shieldInBackground);
	}
}
