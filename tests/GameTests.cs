/*
 * Drives the built game scene through whole runs, using the shared helpers: StartGame builds the
 * scene and runs its first frame, Tap holds the mouse for one frame, and Engine.Run advances
 * frames between checks on the Polix hero's public fields, on PlayerPrefs and on objects found by
 * name. The tests cover starting a run, thrust and shots, scoring and its digit display, game over
 * with the three-slot high-score table, the thruster speed-up, the high-score banner and leaving
 * for the menu.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Runs through the example's game scene.</summary>
public class GameTests : EngineTest
{
	/// <summary>
	/// For i from 0 to 5 the name takes 10^(5-i), so the digits are read from Digit_100000 down to
	/// Digit_1, and a score of 199 reads "000199".
	/// </summary>
	static string Digits() => Shown(Enumerable.Range(0, 6).Select(i => GameObject.Find("Digit_" + (int)System.Math.Pow(10, 5 - i)).GetComponent<Animator>()));

	[Fact]
	public void ARunStartsOnATapThrustsShootsScoresAndHitsTheFloor()
	{
		Polix hero = StartGame();
		Assert.Equal(80, GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>().orthographicSize);
		Assert.Equal(-115.5f, hero.transform.position.x);
		// Five more frames without input leave the hero at x -115.5 with gameState false, so a run
		// only starts on a tap.
		Engine.Run(5);
		Assert.False(hero.gameState);
		Assert.Equal(-115.5f, hero.transform.position.x);

		Tap();
		Assert.True(hero.gameState);
		// TapToPlay is only gone one frame after the tap that started the run.
		Engine.Run(1);
		Assert.Null(GameObject.FindGameObjectWithTag("TapToPlay"));
		Input.Press(KeyCode.Space);
		Engine.Run(10);
		Input.Release(KeyCode.Space);
		// The energy expected after ten held thrust frames; the drop from 99.3 to 97.3 in the next
		// check is the frame that fires a shot.
		Assert.Equal(99.3f, hero.energy, 0.001f);
		Assert.True(hero.Polix_Velocity.y > 0);

		Input.Press(KeyCode.A);
		Engine.Run(1);
		Input.Release(KeyCode.A);
		Assert.Equal(97.3f, hero.energy, 0.001f);
		// Checked in the frame the shot was made, so the bullet has not moved off PolixBulletSpawn
		// yet.
		Assert.Equal(GameObject.Find("PolixBulletSpawn").transform.position, GameObject.Find("Bullet(Clone)").transform.position);

		// Waits for the first floor contact, which costs 1 health; the frame cap makes a missing
		// hit fail instead of looping forever.
		while (hero.health == 100 && Time.frameCount < 1000)
			Engine.Run(1);
		Assert.Equal(99, hero.health);
		Assert.NotNull(GameObject.Find("Spark(Clone)"));
		Assert.True(hero.transform.position.y >= hero.lowerBoundary - 2);
		Engine.Run(100);
		Assert.Equal(120, hero.Polix_Velocity.x);
		// Integer division, e.g. x 284.7 gives (284 + 115) / 2 = 199.
		Assert.Equal(((int)hero.transform.position.x + 115) / 2, hero.score);
		int shown = hero.score;
		// The digits are compared with the score read before this extra frame, so the display is
		// expected to show the score from the frame before.
		Engine.Run(1);
		Assert.Equal(shown.ToString("000000"), Digits());


		Input.Press(KeyCode.Escape);
		Engine.Run(1);
		Assert.Equal("MenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void GameOverSavesTheScoreAndBringsInTheButtons()
	{
		// A run's score is expected to land between the first and second saved scores.
		PlayerPrefs.SetInt("HighScore_1", 5000);
		PlayerPrefs.SetInt("HighScore_2", 50);
		PlayerPrefs.SetInt("HighScore_3", 10);
		Polix hero = StartGame();
		Tap();
		Input.Press(KeyCode.Space);
		Engine.Run(100);
		GameOverPlayButton play = GameObject.Find("GameOverPlayButton").GetComponent<GameOverPlayButton>();
		play.GameOverPlay();
		// Before game over the play button loads no scene.
		Assert.Null(Application.loadedLevelName);

		// Emptying energy ends the run within one frame and sets health to 0.
		hero.energy = 0;
		Engine.Run(1);
		Assert.True(hero.gameover);
		Assert.Equal(0, hero.health);
		Assert.True(InState(GameObject.Find("HealthMeter").GetComponent<Animator>(), "H_Dead"));
		Engine.Run(150);
		Assert.True(hero.Polix_Velocity.x > 0);
		// 150 frames after game over the hero still moves and the score is not yet saved; it is
		// saved once the hero has stopped.
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentScore"));
		Engine.Run(150);
		Assert.Equal(0, hero.Polix_Velocity.x);
		Assert.Equal(hero.score, PlayerPrefs.GetInt("CurrentScore"));
		Assert.Equal(5000, PlayerPrefs.GetInt("HighScore_1"));
		// The new score takes slot 2, pushing 50 down to slot 3 and 10 off the table.
		Assert.Equal(hero.score, PlayerPrefs.GetInt("HighScore_2"));
		Assert.Equal(50, PlayerPrefs.GetInt("HighScore_3"));
		Assert.Null(GameObject.Find("HighScoreText(Clone)"));
		Assert.Equal(-0.5f, GameObject.Find("ScoreBoard").transform.position.y);
		Assert.True(GameObject.Find("Dim").GetComponent<SpriteRenderer>().color.a > 0);
		Assert.True(GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioSource>().volume < 1);

		GameObject.Find("ScoreBoardBackButton").GetComponent<ScoreBoardBackButton>().GoBackToMenu();
		// After game over the back button loads nothing, while before game over it loads the menu
		// at once.
		Assert.Null(Application.loadedLevelName);
		play.GameOverPlay();
		Assert.Equal("PolixGameScene", Application.loadedLevelName);
		GameObject.Find("GameSceneToMenu").GetComponent<GameSceneToMenu>().Menu();
		Assert.Equal("MenuScene", Application.loadedLevelName);
		// Leaving through GameSceneToMenu sets ShowAd to 1.
		Assert.Equal(1, PlayerPrefs.GetInt("ShowAd"));
	}

	[Fact]
	public void ThrustersTurnAtFourThousandPointsAndTheTopSpeedRises()
	{
		Polix hero = StartGame();
		Tap();
		Engine.Run(150);
		Assert.True(InState(GameObject.Find("BatteryMeter").GetComponent<Animator>(), "B_100"));
		// The thrusters turn 98 to 138 frames after the points reach 4000, raising the top speed
		// from 120 to 150.
		hero.lightningPoints = 4000;
		Engine.Run(98);
		Assert.False(hero.speed);
		Assert.Equal(120, hero.Polix_Velocity.x);
		Engine.Run(40);
		Assert.True(hero.speed);
		Assert.Equal(180, GameObject.Find("Thrusters").transform.rotation.eulerAngles.z, 0.01f);
		Assert.Equal(150, hero.Polix_Velocity.x);
	}

	/// <summary>
	/// With 0 saved no banner shows even though the score passes it; with 20 saved exactly one
	/// does.
	/// </summary>
	[Theory]
	[InlineData(0, 0)]
	[InlineData(20, 1)]
	public void TheNewHighScoreBannerShowsOnceAndOnlyOverASavedScore(int saved, int banners)
	{
		PlayerPrefs.SetInt("HighScore_1", saved);
		Polix hero = StartGame();
		Tap();
		var shown = new System.Collections.Generic.HashSet<FollowCamera>();
		for (int frame = 0; frame < 200; frame++)
		{
			Engine.Run(1);
			// The set keeps each banner object once however many frames it lives, so a count of 1
			// means one banner, not one frame.
			shown.UnionWith(Object.FindObjectsOfType<FollowCamera>().Where(text => text.name == "HighScoreText(Clone)"));
		}
		// Proves the run did pass the saved score, so a banner count of 0 is meaningful.
		Assert.True(hero.score > saved);
		Assert.Equal(banners, shown.Count);
	}

	[Fact]
	public void BackButtonLeavesBeforeGameOver()
	{
		StartGame();
		Engine.Run(1);
		GameObject.Find("ScoreBoardBackButton").GetComponent<ScoreBoardBackButton>().GoBackToMenu();
		Assert.Equal("MenuScene", Application.loadedLevelName);
	}
}
