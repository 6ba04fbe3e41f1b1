/*
 * Builds the logo, menu, settings, high-score and share scenes piece by piece from components,
 * then advances frames and calls button methods directly. Scene changes are seen through
 * Application.loadedLevelName, which stays null until a load is asked for, settings are read back
 * from PlayerPrefs, and the camera size is checked against several screen resolutions. Most menu
 * buttons are expected to do nothing until the doors built by MenuDoors have been opened and given
 * about 42 frames.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class MenuTests : EngineTest
{
	[Fact]
	public void LogoScenesLeadToTheMenu()
	{
		Make("Logo").AddComponent<ChangeScene>();
		// ChangeScene loads LanviVex between frame 14 and frame 17.
		Engine.Run(14);
		Assert.Null(Application.loadedLevelName);
		Engine.Run(3);
		Assert.Equal("LanviVex", Application.loadedLevelName);

		// At 1024 by 768 the logo camera size is 79, as in the aspect table below.
		Screen.SetResolution(1024, 768, true);
		GameObject camera = Make("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<Scene>();
		SpiderMovement spider = Make("Spider", "Spider", 0, 10).AddComponent<SpiderMovement>();
		GameObject hand = Make("Hand");
		Animator handAnimator = hand.AddComponent<Animator>();
		hand.AddComponent<HandMovement>();
		GameObject cockroach = Make("Cockroach");
		cockroach.AddComponent<CockroachMovement>();
		Engine.Run(10);
		Assert.Equal(79, camera.GetComponent<Camera>().orthographicSize);
		// In ten frames the spider goes from y 10 to 8 and the cockroach reaches (-6, 6).
		Assert.Equal(8, spider.transform.position.y, 0.01f);
		Assert.Equal(-6, cockroach.transform.position.x, 0.01f);
		Assert.Equal(6, cockroach.transform.position.y, 0.01f);

		int frames = 0;
		// Waits for the spider to stop, capped at 40 frames; it stops between y 3.7 and 4.
		while (!spider.stop && frames++ < 40)
			Engine.Run(1);
		Assert.InRange(spider.transform.position.y, 3.7f, 4f);
		Assert.False(InState(handAnimator, "HandUp"));
		// The hand turns to HandUp the frame after the spider stops.
		Engine.Run(1);
		Assert.True(InState(handAnimator, "HandUp"));
		Engine.Run(22);
		// The menu loads 23 to 25 frames after the hand goes up.
		Assert.Equal("LanviVex", Application.loadedLevelName);
		Engine.Run(3);
		Assert.Equal("MenuScene", Application.loadedLevelName);
	}

	/// <summary>
	/// The size falls as width over height rises: 1.33 gives 79, 1.44 gives 71, 1.6 gives 66, 1.67
	/// gives 63, and both 1.7 and 1.78 give 60.
	/// </summary>
	[Theory]
	[InlineData(1024, 768, 79)]
	[InlineData(1440, 1000, 71)]
	[InlineData(1280, 800, 66)]
	[InlineData(1000, 600, 63)]
	[InlineData(1700, 1000, 60)]
	[InlineData(1280, 720, 60)]
	public void LogoCameraFollowsTheAspectBands(int width, int height, float size)
	{
		Screen.SetResolution(width, height, true);
		Camera camera = Make("Main Camera").AddComponent<Camera>();
		camera.gameObject.AddComponent<Scene>();
		Make("Spider", "Spider", 0, 10).AddComponent<SpiderMovement>();
		Engine.Run(1);
		Assert.Equal(size, camera.orthographicSize);
	}

	/// <summary>
	/// Doors at y 50 and -50 and a button with a sound; the returned DoorOpen lets a test open
	/// them.
	/// </summary>
	static DoorOpen MenuDoors()
	{
		Make("TopDoor", "TopDoor", 0, 50);
		Make("BottomDoor", "BottomDoor", 0, -50);
		GameObject button = Make("DoorButton", "DoorButton");
		button.AddComponent<AudioSource>();
		return button.AddComponent<DoorOpen>();
	}

	[Fact]
	public void MainMenuActivatesPlayGamesOpensTheDoorsAndQuitsOnEscape()
	{
		Make("Menu").AddComponent<MainMenu>();
		DoorOpen doors = MenuDoors();
		Make("ArrowRight", "Untagged", -95, 0).AddComponent<ArrowMove>();
		GameObject left = Make("ArrowLeft", "Untagged", -51, 0);
		left.transform.rotation = Quaternion.Euler(0, 180, 0);
		left.AddComponent<ArrowMove>();
		GameObject up = Make("ArrowUp", "Untagged", 0, 55);
		up.transform.rotation = Quaternion.Euler(0, 0, 90);
		up.AddComponent<ArrowMove>();
		// One frame of MainMenu makes the Play Games platform the active social platform with its
		// debug log on.
		Engine.Run(1);
		Assert.IsType<PlayGamesPlatform>(Social.Active);
		Assert.True(PlayGamesPlatform.DebugLogEnabled);

		doors.Door();
		Assert.True(doors.GetComponent<AudioSource>().isPlaying);
		// 39 frames in, the top door has moved 11.7 up and the buttons are still off; by frame 42
		// they are on and the door sound has stopped.
		Engine.Run(39);
		Assert.False(doors.buttonsActivated);
		Assert.Equal(61.7f, GameObject.Find("TopDoor").transform.position.y, 0.01f);
		Engine.Run(3);
		Assert.True(doors.buttonsActivated);
		Assert.False(doors.GetComponent<AudioSource>().isPlaying);
		Assert.InRange(GameObject.Find("BottomDoor").transform.position.y, -62.3f, -62f);
		// One frame later the left and right arrows are gone, while the up arrow turned 90 degrees
		// about z stays near its start at y 55.
		Engine.Run(1);
		Assert.Null(GameObject.Find("ArrowRight"));
		Assert.Null(GameObject.Find("ArrowLeft"));
		Assert.InRange(GameObject.Find("ArrowUp").transform.position.y, 54f, 57.6f);

		Assert.False(Application.quitRequested);
		Input.Press(KeyCode.Escape);
		Engine.Run(1);
		// Escape in the main menu asks the application to quit.
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void MenuLayoutFollowsTheAspectAndTheScreensScroll()
	{
		Screen.SetResolution(1280, 800, true);
		Camera camera = Make("Main Camera", "MainCamera").AddComponent<Camera>();
		camera.gameObject.AddComponent<CameraSize>();
		GameObject top = Make("BorderTop", "BorderTop");
		top.AddComponent<MoveBorders>();
		GameObject bottom = Make("BorderBottom", "BorderBottom");
		bottom.AddComponent<MoveBorders>();
		GameObject side1 = Make("Side1", "Untagged", 0, -44);
		side1.AddComponent<Background_1_SideScreen>();
		GameObject strip = Make("Strip", "Untagged", 23, 0);
		strip.transform.parent = Make("Left", "Background_3_SideScreenLeft").transform;
		strip.AddComponent<Background_3_SideScreen>();
		GameObject led = Make("LEDText", "Untagged", 104, 3);
		led.AddComponent<MoveLEDText>();
		// At 1280 by 800 the menu camera size is 89 and the borders go to 83.5 and -83.
		Engine.Run(1);
		Assert.Equal(89, camera.orthographicSize);
		Assert.Equal(83.5f, top.transform.position.y);
		Assert.Equal(-83f, bottom.transform.position.y);
		Assert.Equal(-44.6f, side1.transform.position.y, 0.01f);
		Assert.Equal(23.6f, strip.transform.position.x, 0.01f);
		Assert.Equal(106f, led.transform.position.x);
		// On the second frame the side screen jumps to the other side, y -44.6 to 44.8, and the
		// strip from x 23.6 to -23.8; the LED text wraps from 106 to -98.5 keeping y 3.
		Engine.Run(1);
		Assert.Equal(44.8f, side1.transform.position.y, 0.01f);
		Assert.Equal(-23.8f, strip.transform.position.x, 0.01f);
		Assert.Equal(new Vector3(-98.5f, 3), led.transform.position);

		// A border added after the resolution change to 1024 by 600 goes to 74.5.
		Screen.SetResolution(1024, 600, true);
		GameObject wideTop = Make("BorderTop", "BorderTop");
		wideTop.AddComponent<MoveBorders>();
		Engine.Run(1);
		Assert.Equal(74.5f, wideTop.transform.position.y);
	}

	[Fact]
	public void MenuButtonsWaitForTheDoorsThenAskForTheirScenes()
	{
		DoorOpen doors = MenuDoors();
		GameObject play = Make("Play");
		play.AddComponent<AudioSource>();
		play.AddComponent<PlayButton>();
		GameObject info = Make("Info");
		info.AddComponent<AudioSource>();
		info.AddComponent<InformationButton>();
		GameObject high = Make("HighScores");
		high.AddComponent<AudioSource>();
		Engine.Run(1);

		// Before the doors open the buttons load nothing and make no sound.
		play.GetComponent<PlayButton>().LetsPlay();
		info.GetComponent<InformationButton>().InfoScene();
		Assert.Null(Application.loadedLevelName);
		Assert.False(play.GetComponent<AudioSource>().isPlaying);

		doors.Door();
		Engine.Run(42);
		play.GetComponent<PlayButton>().LetsPlay();
		// The first play loads the story scene and stores StartScene 1; with that set, the next
		// play goes straight to the game scene.
		Assert.Equal("StartingScene", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("StartScene"));
		Assert.True(play.GetComponent<AudioSource>().isPlaying);
		play.GetComponent<PlayButton>().LetsPlay();
		Assert.Equal("PolixGameScene", Application.loadedLevelName);
		info.GetComponent<InformationButton>().InfoScene();
		Assert.Equal("StartingScene", Application.loadedLevelName);

		// With Sound at 1 the high-score button loads its scene without playing, so 1 means sound
		// is off.
		PlayerPrefs.SetInt("Sound", 1);
		high.AddComponent<MenuToHighScore>().HighScoreScene();
		Assert.Equal("HighScoreScene", Application.loadedLevelName);
		Assert.False(high.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void SettingsRestoreFromPrefsAndFlipOnClick()
	{
		PlayerPrefs.SetInt("Sound", 1);
		DoorOpen doors = MenuDoors();
		Animator sound = Make("Sound").AddComponent<Animator>();
		sound.Play("Normal");
		sound.gameObject.AddComponent<AudioSource>();
		sound.gameObject.AddComponent<SoundButton>();
		Animator vibrate = Make("Vibrate").AddComponent<Animator>();
		vibrate.Play("VibrateOn");
		vibrate.gameObject.AddComponent<VibrateToggle>();
		Animator full = Make("FullScreen").AddComponent<Animator>();
		full.Play("16_9");
		full.gameObject.AddComponent<FullScreenToggle>();
		Engine.Run(1);
		// Sound 1 in the prefs is shown as the Pressed state on the first frame.
		Assert.True(InState(sound, "Pressed"));
		Assert.True(InState(vibrate, "VibrateOn"));

		// Before the doors open the vibrate and full-screen toggles keep their states.
		vibrate.GetComponent<VibrateToggle>().ClickButton();
		full.GetComponent<FullScreenToggle>().ClickButton();
		Assert.True(InState(vibrate, "VibrateOn"));
		Assert.True(InState(full, "16_9"));

		doors.Door();
		Engine.Run(42);
		// Each click flips the stored value; the sound plays on the click that sets Sound to 0.
		sound.GetComponent<SoundButton>().ClickButton();
		Assert.True(InState(sound, "Normal"));
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.True(sound.GetComponent<AudioSource>().isPlaying);
		sound.GetComponent<SoundButton>().ClickButton();
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));

		vibrate.GetComponent<VibrateToggle>().ClickButton();
		// Vibrate 1 means off: that click does not vibrate, while the click back to 0 vibrates
		// once.
		Assert.True(InState(vibrate, "VibrateOff"));
		Assert.Equal(1, PlayerPrefs.GetInt("Vibrate"));
		Assert.Equal(0, Handheld.vibrateCount);
		vibrate.GetComponent<VibrateToggle>().ClickButton();
		Assert.Equal(0, PlayerPrefs.GetInt("Vibrate"));
		Assert.Equal(1, Handheld.vibrateCount);

		full.GetComponent<FullScreenToggle>().ClickButton();
		Assert.True(InState(full, "FullScreen"));
		Assert.Equal(1, PlayerPrefs.GetInt("FullScreen"));
		full.GetComponent<FullScreenToggle>().ClickButton();
		Assert.Equal(0, PlayerPrefs.GetInt("FullScreen"));
	}

	/// <summary>
	/// The six digit animators are made children before MenuSceneScore is added, and they are
	/// returned in child order.
	/// </summary>
	static Animator[] Board(string name)
	{
		GameObject board = Make(name);
		var digits = new Animator[6];
		for (int i = 0; i < 6; i++)
		{
			digits[i] = Make("Digit").AddComponent<Animator>();
			digits[i].transform.parent = board.transform;
		}
		board.AddComponent<MenuSceneScore>();
		return digits;
	}

	[Fact]
	public void HighScoreBoardsShowTheSavedScoresAndPostToTheLeaderboard()
	{
		PlayerPrefs.SetInt("HighScore_1", 123456);
		PlayerPrefs.SetInt("HighScore_2", 4021);
		PlayerPrefs.SetInt("HighScore_3", 7);
		Make("Main Camera", "MainCamera").AddComponent<Camera>().gameObject.AddComponent<CameraSize>();
		Animator[] first = Board("ScoreBoard_1");
		Animator[] second = Board("ScoreBoard_2");
		Animator[] third = Board("ScoreBoard_3");
		Animator[] other = Board("ScoreBoard");
		GameObject loadingTrue = Engine.Prefab("LoadingTrue");
		GameObject loadingFalse = Engine.Prefab("LoadingFalse");
		PlayGamesPlatform.Activate();
		ShowLeaderboards leaderboards = Make("Post").AddComponent<ShowLeaderboards>();
		leaderboards.LoadingTrue = loadingTrue;
		leaderboards.LoadingFalse = loadingFalse;

		// The first Post leaves a LoadingFalse object; the second swaps it for LoadingTrue.
		leaderboards.Post();
		Assert.NotNull(GameObject.Find("LoadingFalse(Clone)"));
		Engine.Run(1);
		// The digits are in child order with the lowest digit first, so 123456 reads "654321" and
		// 4021, padded to 004021, reads "120400".
		Assert.Equal("654321", Shown(first));
		Assert.Equal("120400", Shown(second));
		Assert.Equal("700000", Shown(third));
		// A board whose name has no number shows "1" in its last child.
		Assert.True(InState(other[5], "1"));
		// Under a camera with CameraSize the first board is scaled to 4 / 4.5, about 0.889.
		Assert.Equal(4f / 4.5f, GameObject.Find("ScoreBoard_1").transform.localScale.x, 0.001f);

		leaderboards.Post();
		Engine.Run(1);
		Assert.Null(GameObject.Find("LoadingFalse(Clone)"));
		Assert.NotNull(GameObject.Find("LoadingTrue(Clone)"));
		// The top score is posted between 98 and 100 frames after the second Post, and LoadingTrue
		// is gone by then.
		Engine.Run(98);
		Assert.DoesNotContain("Leaderboard YOUR_LEADERBOARD_ID: 123456", console.ToString());
		Engine.Run(2);
		Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID: 123456", console.ToString());
		Assert.Null(GameObject.Find("LoadingTrue(Clone)"));

		GameObject back = Make("Back");
		back.AddComponent<AudioSource>();
		back.AddComponent<HighScoreMenuButton>().Menu();
		Assert.Equal("MenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void ShareSceneSharesItsTextOnce()
	{
		Make("Share").AddComponent<ShareSceneController>();
		Engine.Run(3);
		// Exactly one line, with line ends trimmed, so the share runs once in three frames.
		Assert.Single(console.ToString().Split('\n'), line => line.Trim() == "Shared: I'm sharing the text");
	}
}
