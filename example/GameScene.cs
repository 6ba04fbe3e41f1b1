// The game scene, PolixGameScene, built in code as the engine would load it from its scene file;
// art and sound are blank placeholders. Contacts() plays the physics engine's part for triggers.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>A trigger's box: full width and height, centred on its object.</summary>
public class BoxCollider2D : Collider2D
{
	/// <summary>
	/// Full width and height of the box in world units; the overlap test reads only x and y.
	/// </summary>
	public Vector3 size;
}

/// <summary>
/// Build makes the scene's prefabs and scene objects, and Contacts is then meant to run once a
/// frame to raise trigger messages between boxes; touching carries the overlap state from one
/// Contacts call to the next.
/// </summary>
public static class GameScene
{
	/// <summary>Three segments share the spawners' 6400-unit step.</summary>
	public const float Segment = 6400f / 3;

	/// <summary>
	/// Tags of the objects that move: a pair of boxes is tested only when at least one box has one
	/// of these tags, so two untagged boxes, such as a laser and a background segment, never raise
	/// messages.
	/// </summary>
	static readonly string[] movers = { "Polix", "PowerShield", "Bullet", "PowerBullet" };
	/// <summary>
	/// Pairs found overlapping by the last Contacts call, each stored in the order the boxes were
	/// listed then; Build empties it.
	/// </summary>
	static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

	/// <summary>
	/// Makes an out-of-scene prefab through Engine.Prefab. A box is added only when width is
	/// positive, so width 0 gives an object with no collider, and height is used only in that case.
	/// </summary>
	static GameObject Asset(string name, string tag = "Untagged", float width = 0, float height = 0)
	{
		GameObject asset = Engine.Prefab(name);
		asset.tag = tag;
		if (width > 0)
			asset.AddComponent<BoxCollider2D>().size = new Vector3(width, height);
		return asset;
	}

	static GameObject Child(GameObject parent, string name, float x = 0, float y = 0, string tag = "Untagged", float width = 0, float height = 0)
	{
		GameObject child = Asset(name, tag, width, height);
		// Placed before parenting: the parent setter keeps the world position, so the child ends
		// at the parent's position plus (x, y) and from then on moves with the parent.
		child.transform.position = parent.transform.position + new Vector3(x, y);
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>
	/// Adds one child per name at the parent's position, each with an Animator, and returns the
	/// Animators in name order.
	/// </summary>
	static Animator[] Animators(GameObject parent, params string[] names) => names.Select(name => Child(parent, name).AddComponent<Animator>()).ToArray();

	/// <summary>A placeholder effect with its script and a silent sound.</summary>
	static GameObject Effect<T>(string name) where T : Component
	{
		GameObject effect = Asset(name);
		effect.AddComponent<AudioSource>();
		effect.AddComponent<T>();
		return effect;
	}

	static GameObject Spawn(GameObject asset, float x, float y)
	{
		GameObject gameObject = Object.Instantiate(asset, new Vector3(x, y), Quaternion.identity);
		// Instantiate appends (Clone) to the name; resetting it keeps the plain names that are
		// used elsewhere, such as the segment renaming below.
		gameObject.name = asset.name;
		return gameObject;
	}

	public static void Build()
	{
		// Forgets pairs left from an earlier build, so the first Contacts call reports every
		// current overlap as a new enter.
		touching.Clear();
		GameObject blast = Effect<DestroyBlast>("Blast");
		GameObject smallBlast = Effect<DestroyBlast>("SmallBlast");
		GameObject smoke = Effect<SmokeMovement>("Smoke");
		GameObject points = Effect<PointsTextMove>("PointsText");
		GameObject points2X = Effect<PointsTextMove>("PointsText2X");
		GameObject twinkle = Effect<DeleteTwinkle>("Twinkle");

		// Bullet prefabs carry boxes, 6 by 2 and 6 by 4 for the power bullet, and both use the
		// small blast.
		GameObject bullet = Asset("Bullet", "Bullet", 6, 2);
		bullet.AddComponent<BulletLife>().Blast = smallBlast;
		GameObject powerBullet = Asset("PowerBullet", "PowerBullet", 6, 4);
		powerBullet.AddComponent<BulletLife>().Blast = smallBlast;
		GameObject spark = Asset("Spark");
		spark.AddComponent<DestroySparks>().Sound = spark.AddComponent<AudioSource>();

		// Polix is built as a prefab and isn't spawned here; the scripts below get references to
		// it and to other prefabs.
		GameObject polix = Asset("Polix", "Polix", 16, 10);
		Polix hero = polix.AddComponent<Polix>();
		hero.Gravity = -100;
		hero.Polix_Acceleration = 300;
		hero.Bullet = bullet;
		hero.PowerBullet = powerBullet;
		hero.Spark = spark;
		hero.LaserHit = smallBlast;
		hero.Blast = Effect<PolixBlast>("PolixBlast");
		hero.SmallBlast = smallBlast;
		hero.Smoke = smoke;
		hero.FlawlessLaser = Effect<FollowCamera>("FlawlessLaser");
		hero.HighScoreText = Effect<FollowCamera>("HighScoreText");
		hero.FlawlessLaserPoints = points;
		hero.FlawlessLaserPoints2X = points2X;
		// Four separate audio sources on the same object.
		hero.Sounds = new[] { polix.AddComponent<AudioSource>(), polix.AddComponent<AudioSource>(), polix.AddComponent<AudioSource>(), polix.AddComponent<AudioSource>() };
		Animators(polix, "BatteryMeter", "GaugeMeter", "Gun", "ThermoMeter", "HealthMeter", "Jet", "Body", "Eyes", "Face");
		Child(polix, "PolixSparkPointTop", 0, 6);
		Child(polix, "PolixSparkPointBottom", 0, -6);
		Child(polix, "PolixBulletSpawn", 10, 0);
		Child(polix, "PolixSmokeSpawnPoint", -4, 2);
		// Thrusters is a child of Polix with two animated children of its own, so it and they move
		// with Polix.
		GameObject thrusters = Child(polix, "Thrusters", -8, -3);
		thrusters.AddComponent<Rotate>();
		Animators(thrusters, "ThrusterTop", "ThrusterBottom");

		// The camera's four button children are made before the camera is spawned, so the scene
		// copy at (0, 0) includes them; Track refers to the Polix prefab, which lies outside the
		// copied hierarchy.
		GameObject camera = Asset("Main Camera", "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		camera.AddComponent<Track>().Polix_1 = polix;
		// The AudioSource goes on the button's own object, reached through the component's
		// gameObject.
		Child(camera, "GameOverPlayButton", 40, 150).AddComponent<GameOverPlayButton>().gameObject.AddComponent<AudioSource>();
		Child(camera, "GameOverShareButton", -40, 150).AddComponent<GameOverShareButton>();
		Child(camera, "GameSceneToMenu", 0, -150).AddComponent<GameSceneToMenu>().gameObject.AddComponent<AudioSource>();
		Child(camera, "ScoreBoardBackButton", -120, 70).AddComponent<ScoreBoardBackButton>().gameObject.AddComponent<AudioSource>();
		Spawn(camera, 0, 0);

		// The shield prefab is 24 by 24, with its spark points on its top and bottom edges, 12
		// units from the centre.
		GameObject shield = Asset("PowerShield", "PowerShield", 24, 24);
		PolixShield polixShield = shield.AddComponent<PolixShield>();
		polixShield.Sparks = Effect<ShieldSparks>("ShieldSparks");
		polixShield.SmallBlast = smallBlast;
		Animators(shield, "Shield_0", "Shield_1", "Shield_2", "Shield_3", "Shield_4");
		Child(shield, "SparkPoint_0", 0, 12);
		Child(shield, "SparkPoint_1", 0, -12);

		GameObject board = Asset("ScoreBoard", "ScoreBoard");
		ScoreBoard scoreBoard = board.AddComponent<ScoreBoard>();
		scoreBoard.Sound = board.AddComponent<AudioSource>();
		scoreBoard.PowerUpSound = new AudioClip { name = "PowerUp" };
		scoreBoard.PowerDownSound = new AudioClip { name = "PowerDown" };
		scoreBoard.bkg = Child(board, "Dim").AddComponent<SpriteRenderer>();
		scoreBoard.PowerShield = shield;
		scoreBoard.MultiplePenetrationText = Effect<FollowCamera>("MultiplePenetrationText");
		scoreBoard.PowerShieldText = Effect<FollowCamera>("PowerShieldText");
		scoreBoard.FreezeEnemyText = Effect<FollowCamera>("FreezeEnemyText");
		scoreBoard.Multiplier_2X_Text = Effect<FollowCamera>("Multiplier_2X_Text");
		Animators(board, "PowerUpLeft", "PowerUpRight", "Digit_1", "Digit_10", "Digit_100", "Digit_1000", "Digit_10000", "Digit_100000", "PowerMeter");
		Spawn(board, 0, 70);

		// These scripts are added after spawning, so they sit on the scene copies and not on the
		// prefabs.
		Spawn(Asset("ThrustButton", "ThrustButton"), -120, -70).AddComponent<ThrustScript>();
		Spawn(Asset("ShootButton", "ShootButton"), 120, -70).AddComponent<ShootScript>();
		Spawn(Asset("TapToPlay", "TapToPlay"), 0, 0).AddComponent<TapToPlay>();
		Spawn(Asset("Pinstripe", "Pinstripe"), 0, 0).AddComponent<Resize>();
		GameObject exhaust = Spawn(Asset("PolixExhaust"), 0, 0);
		exhaust.AddComponent<AudioSource>();
		exhaust.AddComponent<Follow>();

		// Each segment's box is one Segment wide and 400 high; the spawner is wired with its
		// prefabs before the three copies are made.
		GameObject segment = Asset("BackgroundSegment", "Untagged", Segment, 400);
		Spawners(segment.AddComponent<EnemySpawner>(), blast, smallBlast, smoke, points, points2X, twinkle);
		var segments = new Transform[3];
		for (int k = 0; k < 3; k++)
		{
			// Centres at Segment times 0.5, 1.5 and 2.5, about 1066.7, 3200 and 5333.3, so the
			// three boxes lie side by side from x 0 to 6400.
			segments[k] = Spawn(segment, Segment * (k + 0.5f), 0).transform;
			segments[k].name = "BackgroundSegment_" + (k + 1);
		}
		GameObject showcase = Asset("Showcase");
		Child(showcase, "ShowcaseSpawnPoint", 0, 30);
		Showcase cases = showcase.AddComponent<Showcase>();
		cases.DroneCase = Asset("DroneCase");
		cases.DroneCase.AddComponent<ShowcaseBobUpAndDown>();
		cases.FlyCase = Asset("FlyCase");
		cases.FlyCase.AddComponent<ShowcaseBobUpAndDown>();
		// Scenery is parented to a segment so it moves with it: the showcase sits 300 right of the
		// first centre, about x 1366.7, the banner at the second centre, and the LED screen 593.5
		// right of the third, about x 5926.8.
		Spawn(showcase, segments[0].position.x + 300, -40).transform.parent = segments[0];
		GameObject banner = Asset("DroneFlyBanner");
		banner.AddComponent<Animator>();
		banner.AddComponent<ChangeAnimation>().bkg = Child(banner, "Glow").AddComponent<SpriteRenderer>();
		Spawn(banner, segments[1].position.x, 60).transform.parent = segments[1];
		GameObject led = Asset("LED_Screen");
		led.AddComponent<Animator>();
		led.AddComponent<LED_Screen>();
		Spawn(led, segments[2].position.x + 593.5f, 60).transform.parent = segments[2];
	}

	/// <summary>
	/// Builds the enemy, pickup and level prefabs and assigns each to its EnemySpawner field; none
	/// of them is placed in the scene here.
	/// </summary>
	static void Spawners(EnemySpawner spawner, GameObject blast, GameObject smallBlast, GameObject smoke, GameObject points, GameObject points2X, GameObject twinkle)
	{
		GameObject green = Asset("Battery_Green", "Battery", 8, 8);
		green.AddComponent<GreenBattery>().GreenTwinkle = twinkle;
		GameObject blue = Asset("Battery_Blue", "Battery", 8, 8);
		blue.AddComponent<BlueBattery>().BlueTwinkle = twinkle;
		GameObject red = Asset("Battery_Red", "Battery", 8, 8);
		red.AddComponent<RedBattery>().RedTwinkle = twinkle;
		// Both drone kinds share the same batteries and blast; each is tagged with its own name.
		foreach (string name in new[] { "PosiDrone", "Drone" })
		{
			GameObject drone = Asset(name, name, 12, 12);
			DropBattery drops = drone.AddComponent<DropBattery>();
			drops.Battery_Green = green;
			drops.Battery_Blue = blue;
			drops.Battery_Red = red;
			drops.Blast = blast;
			if (name == "Drone")
				spawner.Drone = drone;
			else
				spawner.PosiDrone = drone;
		}

		GameObject[] swarms = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			swarms[i] = Asset("FlySwarm_" + i);
			// Swarm i holds 3 + i flies, so 3 to 6; fly j sits 12j to the right, with odd-numbered
			// flies 10 higher, and SwarmEnd at x 60 carries GameObjectDelete.
			for (int j = 0; j < 3 + i; j++)
			{
				GameObject fly = Child(swarms[i], "RobotFly", 12 * j, 10 * (j % 2), "RobotFly", 8, 8);
				RobotFly robotFly = fly.AddComponent<RobotFly>();
				robotFly.Blast = smallBlast;
				robotFly.PointsText = points;
				robotFly.PointsText2X = points2X;
				fly.AddComponent<RobotFlyMovement>();
			}
			Child(swarms[i], "SwarmEnd", 60).AddComponent<GameObjectDelete>();
		}
		spawner.FlySwarm_0 = swarms[0];
		spawner.FlySwarm_1 = swarms[1];
		spawner.FlySwarm_2 = swarms[2];
		spawner.FlySwarm_3 = swarms[3];

		GameObject[] patterns = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			patterns[i] = Asset("LightningPattern_" + i);
			for (int j = 0; j < 6; j++)
			{
				// Bolt j of pattern i is at x 15j and y 10i times (j mod 3): pattern 0 is a flat
				// row, and pattern 2 rises 0, 20, 40 and then repeats.
				Lightning lightning = Child(patterns[i], "Lightning", 15 * j, 10 * i * (j % 3), "Lightning", 6, 10).AddComponent<Lightning>();
				lightning.PointsText = points;
				lightning.PointsText2X = points2X;
				lightning.YellowTwinkle = twinkle;
			}
			Child(patterns[i], "PatternEnd", 100).AddComponent<GameObjectDelete>();
		}
		spawner.LightningPattern_0 = patterns[0];
		spawner.LightningPattern_1 = patterns[1];
		spawner.LightningPattern_2 = patterns[2];

		GameObject pod = Asset("PodRobot", "PodRobot", 20, 20);
		PodRobot podRobot = pod.AddComponent<PodRobot>();
		podRobot.Smoke = smoke;
		podRobot.Blast_1 = smallBlast;
		// Blast_2 and Blast_3 both use the large blast.
		podRobot.Blast_2 = blast;
		podRobot.Blast_3 = blast;
		podRobot.Bullet = Asset("PodBullet", "PodBullet", 4, 4);
		podRobot.Bullet.AddComponent<AudioSource>();
		podRobot.Bullet.AddComponent<PodBlast>();
		podRobot.PointsText = points;
		podRobot.PointsText2X = points2X;
		podRobot.podVelocity = new Vector3(-20, 0);
		Animators(pod, "PodBody", "PodEye", "PodGun", "PodCrack_0", "PodCrack_1", "PodCrack_2");
		Child(pod, "PodRobotBlastPoint_0", -5, 5);
		Child(pod, "PodRobotBlastPoint_1", 5, -5);
		Child(pod, "PodRobotSmokeSpawnPoint", 0, 8);
		Child(pod, "PodRobotBulletSpawnPoint", -12, 0);
		spawner.PodRobot = pod;

		GameObject floor = Asset("HighFloor");
		// Floor pieces abut: the up slope runs from 0 to 117, the plain from 117 to 417 and the
		// down slope from 417 to 534, each 400 high, with FloorEnd at 600.
		Child(floor, "UpSlope", 58.5f, 0, "HighFloorUpSlope", 117, 400);
		Child(floor, "Plain", 267, 0, "HighFloorPlain", 300, 400);
		Child(floor, "DownSlope", 475.5f, 0, "HighFloorDownSlope", 117, 400);
		Child(floor, "FloorEnd", 600).AddComponent<GameObjectDelete>();
		spawner.HighFloor = floor;

		GameObject[] levels = new GameObject[9];
		for (int k = 0; k < 9; k++)
		{
			// Each level is a 900 by 400 box spanning x -450 to 450 around its centre; its
			// LaserLevelBegin strip, 4 wide at -440, lies just inside the left edge.
			levels[k] = Asset("LaserLevel_" + k, "LaserLevel", 900, 400);
			Child(levels[k], "LaserLevelBegin", -440, 0, "LaserLevelBegin", 4, 400);
			// Integer division gives 2 lasers for levels 0 to 2, 3 for levels 3 to 5 and 4 for
			// levels 6 to 8, spaced 150 apart from x -300 and alternately 30 above and below the
			// centre.
			for (int j = 0; j < 2 + k / 3; j++)
			{
				LaserHolder laser = Child(Child(levels[k], "Lasers", -300 + 150 * j), "Laser", 0, j % 2 == 0 ? 30 : -30, "Untagged", 4, 50).AddComponent<LaserHolder>();
				laser.Blast = blast;
				laser.SmallBlast = smallBlast;
			}
			// Odd levels get a film at x 250: levels 1 and 3 tag it GravityFilm, levels 5 and 7
			// GravityFilmReverse.
			if (k % 2 == 1)
				Child(levels[k], "GravityFilm", 250, 0, k < 5 ? "GravityFilm" : "GravityFilmReverse", 60, 400);
			// Only levels 6 to 8 have a gravity core, a 20 by 20 box at x 380 whose three blasts
			// are all the large blast.
			if (k >= 6)
			{
				Gravity gravity = Child(Child(levels[k], "GravityHazard", 380), "GravityCore", 0, 0, "Untagged", 20, 20).AddComponent<Gravity>();
				gravity.Blast_1 = gravity.Blast_2 = gravity.Blast_3 = blast;
			}
		}
		spawner.LaserLevel_0 = levels[0];
		spawner.LaserLevel_1 = levels[1];
		spawner.LaserLevel_2 = levels[2];
		spawner.LaserLevel_3 = levels[3];
		spawner.LaserLevel_4 = levels[4];
		spawner.LaserLevel_5 = levels[5];
		spawner.LaserLevel_6 = levels[6];
		spawner.LaserLevel_7 = levels[7];
		spawner.LaserLevel_8 = levels[8];
	}

	/// <summary>Delivers trigger enter and exit messages for the boxes that began or stopped touching; only pairs with a moving part are checked.</summary>
	public static void Contacts()
	{
		BoxCollider2D[] boxes = Object.FindObjectsOfType<BoxCollider2D>();
		// Each pair is checked once, with j greater than i, so n boxes cost n(n-1)/2 tests. Pairs
		// are matched as ordered tuples, so a pair must come in the same order across calls to
		// count as continuing.
		var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
		for (int i = 0; i < boxes.Length; i++)
			for (int j = i + 1; j < boxes.Length; j++)
				if ((movers.Contains(boxes[i].gameObject.tag) || movers.Contains(boxes[j].gameObject.tag)) && Overlap(boxes[i], boxes[j]))
					now.Add((boxes[i], boxes[j]));
		// An exit is sent only when both boxes are still listed, so a pair whose box left the
		// scene is dropped with no message.
		var inScene = new HashSet<BoxCollider2D>(boxes);
		foreach ((BoxCollider2D a, BoxCollider2D b) in touching)
			if (!now.Contains((a, b)) && inScene.Contains(a) && inScene.Contains(b))
				Send("OnTriggerExit2D", a, b);
		// Exits go out before enters; a pair that is already in touching gets no repeated enter.
		foreach ((BoxCollider2D a, BoxCollider2D b) in now)
			if (!touching.Contains((a, b)))
				Send("OnTriggerEnter2D", a, b);
		touching = now;
	}

	static bool Overlap(BoxCollider2D a, BoxCollider2D b)
	{
		Vector3 d = a.transform.position - b.transform.position;
		// Overlap from the centres: on both axes, twice the gap must be below the sum of the full
		// sizes. A bullet 6 wide at x 0 and Polix 16 wide at x 10 give 20 < 22, so they overlap;
		// at x 11, 22 < 22 fails, so boxes whose edges only touch don't count.
		return System.Math.Abs(d.x) * 2 < a.size.x + b.size.x && System.Math.Abs(d.y) * 2 < a.size.y + b.size.y;
	}

	static void Send(string message, BoxCollider2D a, BoxCollider2D b)
	{
		// Each side gets the message with the other's box as its argument.
		a.gameObject.SendMessage(message, b);
		b.gameObject.SendMessage(message, a);
	}
}
