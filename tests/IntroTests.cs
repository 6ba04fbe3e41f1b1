/*
 * Builds the intro scene by hand in the constructor: a camera that can shake, the story screen's
 * animator and controller, two hit boxes sharing a Blast prefab, a broken light with a flying
 * part, exhaust parts, two bullets and two smoke spawn points. The tests advance frames, click
 * through the story and deliver each bullet contact with Touch, then check positions, blast counts
 * and the scene that loads.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The intro story, StartingScene, built as its scene file would hold it.</summary>
public class IntroTests : EngineTest
{
	readonly PolixScreenAnimationController story;
	readonly Animator storyAnimator;
	readonly GameObject[] bullets;
	readonly HitBox light, exhaust;
	readonly GameObject camera, brokenLight, lightPart;

	public IntroTests()
	{
		camera = Make("Main Camera", "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraShake>();
		GameObject screen = Make("Background_2_BlueprintScreenPolix_0");
		storyAnimator = screen.AddComponent<Animator>();
		story = screen.AddComponent<PolixScreenAnimationController>();
		story.bkg = Make("Fade").AddComponent<SpriteRenderer>();
		GameObject blast = Engine.Prefab("Blast");
		blast.AddComponent<DestroyBlast>();
		light = HitBoxNamed("HitBox_8", blast);
		light.bkg = Make("BlackScreen").AddComponent<SpriteRenderer>();
		exhaust = HitBoxNamed("HitBox_1", blast);
		// The broken pieces start at (300, 300) and (400, 400) so that their move to the origin on
		// a hit can be seen.
		brokenLight = Make("BrokenLight", "BrokenLight", 300, 300);
		lightPart = Make("LightPart", "Untagged", 300, 300);
		lightPart.transform.parent = brokenLight.transform;
		lightPart.AddComponent<PartsFly>();
		Make("BrokenExhaustParts", "BrokenExhaustParts", 400, 400);
		// Two bullets 20 apart at x -200 let the second hit be checked for being ignored.
		bullets = new[] { Make("Bullet_0", "Bullet", -200, 0), Make("Bullet_1", "Bullet", -200, 20) };
		foreach (GameObject bullet in bullets)
		{
			bullet.AddComponent<Collider2D>();
			bullet.AddComponent<StartingSceneBullets>();
		}
		GameObject smoke = Engine.Prefab("Smoke");
		smoke.AddComponent<SmokeMovement>();
		Make("SmokeSpawn_1", "Untagged", -50, -60);
		Make("SmokeSpawn_2", "Untagged", 50, -60);
		Make("StartBackground").AddComponent<StartBackground>().Smoke = smoke;
	}

	/// <summary>
	/// Both hit boxes sit at (100, 50) with the HitBox tag and share one blast prefab.
	/// </summary>
	static HitBox HitBoxNamed(string name, GameObject blast)
	{
		HitBox hitBox = Make(name, "HitBox", 100, 50).AddComponent<HitBox>();
		hitBox.Blast = blast;
		return hitBox;
	}

	/// <summary>
	/// The button is held for one frame and released for one frame, so each Click spans two frames.
	/// </summary>
	void Click()
	{
		Input.Press(KeyCode.Mouse0);
		Engine.Run(1);
		Input.Release(KeyCode.Mouse0);
		Engine.Run(1);
	}

	[Fact]
	public void TheStoryPlaysThenTheBulletsBreakTheLightAndTheGameStarts()
	{
		// The story advances on its own at first: one animation after 150 frames, state "1" by
		// frame 210.
		Engine.Run(150);
		Assert.Equal(1, story.animationCount);
		Engine.Run(60);
		Assert.True(InState(storyAnimator, "1"));
		Engine.Run(50);
		// Each click moves one state on, from "2" up to "7"; the bullets only start moving at
		// state "7", reaching -196.4 within the click's two frames.
		Click();
		Assert.True(InState(storyAnimator, "2"));
		for (int i = 0; i < 4; i++)
			Click();
		Assert.True(InState(storyAnimator, "6"));
		Assert.Equal(-200, bullets[0].transform.position.x);
		Click();
		Assert.True(InState(storyAnimator, "7"));
		Assert.Equal(8, story.animationCount);
		Assert.Equal(-196.4f, bullets[0].transform.position.x, 0.01f);

		// The first bullet to hit the light is thrown to y 500, shakes the camera and vibrates
		// once; the second hit leaves its bullet at y 20.
		Touch(bullets[0], light.gameObject);
		Assert.Equal(500, bullets[0].transform.position.y);
		Assert.True(camera.GetComponent<CameraShake>().shake);
		Assert.Equal(1, Handheld.vibrateCount);
		Touch(bullets[1], light.gameObject);
		Assert.Equal(20, bullets[1].transform.position.y);
		// The frame after the hit the light is set, its broken part moves to the origin and one
		// blast exists; a second blast follows within 32 frames.
		Engine.Run(1);
		Assert.True(light.set);
		Assert.Equal(new Vector3(0, 0), brokenLight.transform.position);
		Assert.Single(Object.FindObjectsOfType<DestroyBlast>());
		Assert.NotEqual(0, camera.transform.position.x);
		Vector3 part = lightPart.transform.position;
		Engine.Run(32);
		Assert.NotEqual(part, lightPart.transform.position);
		Assert.Equal(2, Object.FindObjectsOfType<DestroyBlast>().Length);
		Engine.Run(55);
		Assert.Null(Application.loadedLevelName);
		// The game scene loads between 55 and 65 frames after that.
		Engine.Run(10);
		Assert.Equal("PolixGameScene", Application.loadedLevelName);
	}

	[Fact]
	public void BlastsChainAtMostFourAndSmokeRises()
	{
		Engine.Run(1);
		// One smoke object per spawn point appears on the first frame.
		Assert.Equal(2, Object.FindObjectsOfType<SmokeMovement>().Length);
		Touch(bullets[0], exhaust.gameObject);
		Engine.Run(95);
		// The exhaust hit gives four blasts 95 frames later and one fewer after 30 more.
		Assert.Equal(4, Object.FindObjectsOfType<DestroyBlast>().Length);
		Assert.Equal(new Vector3(0, 0), GameObject.Find("BrokenExhaustParts").transform.position);
		Engine.Run(30);
		Assert.Equal(3, Object.FindObjectsOfType<DestroyBlast>().Length);
		SmokeMovement smoke = Object.FindObjectsOfType<SmokeMovement>()[0];
		float y = smoke.transform.position.y;
		Engine.Run(1);
		Assert.True(smoke.transform.position.y > y);
		Assert.Equal(8, Object.FindObjectsOfType<SmokeMovement>().Length);
	}
}
