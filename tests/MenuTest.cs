// The menus: navigation between the title and its screens, the options, the stats, the loading
// splash with the intro movie, and the Xperia Play keypad on the menus.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the menu scenes mostly by clicking drawn buttons through the base's Click, which reads a
/// button's rectangle from the previous frame's GUI.Drawn, so each test runs a scene briefly before
/// its first click. Results are read from the loaded scene name, PlayerPrefs, text meshes, the
/// textures shown on indicator objects, and the PlayMovie lines in the debug log that Movies
/// counts. Several tests set PlayerPrefs before Load, so the scene finds them when it loads.
/// </summary>
public class MenuTest : GameTest
{
	/// <summary>A blank stand-in for a level that another scene's loader builds.</summary>
	static int Movies(string name) { return Debug.Logged.Count(l => l == "PlayMovie " + name); }
	static Texture ShownTexture(string name) { return Find(name).renderer.material.mainTexture; }

	[Fact]
	public void NavButtonsOpenAScreenAndGoBackWithTheMusicWhereItWas()
	{
		Load("TitleMenu");
		Run(1);
		Click("Options");
		Run(0.3f);
		Assert.Equal("Options", Application.loadedLevelName);
		Assert.True(PlayerPrefs.GetInt("MusicStartTime") > 0);
		// timeSamples must lie at most 44100 samples past the saved MusicStartTime, one second at
		// 44.1 kHz, so the music carries on from where the title left it.
		Assert.InRange(Get<AudioSource>("Main Camera").timeSamples, PlayerPrefs.GetInt("MusicStartTime"), PlayerPrefs.GetInt("MusicStartTime") + 44100);
		Click("Back");
		Run(0.3f);
		Assert.Equal("TitleMenu", Application.loadedLevelName);
		Assert.Empty(Errors);
	}

	[Fact]
	public void BackWithNoSavedScreenLoadsNothing()
	{
		Load("Options");
		Run(0.1f);
		Click("Back");
		Run(0.3f);
		Assert.Equal("Options", Application.loadedLevelName);
		// With no saved screen, the loader is asked for an empty level name; the engine logs that
		// as an error and Options stays loaded.
		Assert.Contains(Errors, e => e.Contains("Level ''"));
	}

	[Fact]
	public void IntroButtonPlaysTheMovieOnlyWhenVideosAreOn()
	{
		Load("TitleMenu");
		Run(0.1f);
		Click("Intro");
		Run(0.3f);
		// Videos are off unless PlayVideos is set, so the first click logs no PlayMovie line.
		Assert.Equal(0, Movies("Final_Intro.mp4"));
		PlayerPrefs.SetInt("PlayVideos", 1);
		Run(1);
		Click("Intro");
		Run(0.3f);
		Assert.Equal(1, Movies("Final_Intro.mp4"));
		Assert.Equal("TitleMenu", Application.loadedLevelName);
	}

	[Fact]
	public void StartGameAndSelectLevelLoadTheChosenLevelThroughTheSplash()
	{
		Load("TitleMenu");
		Run(0.1f);
		Click("Start Game");
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		Run(0.02f);
		Click("Level1-2");
		Assert.Equal("LevelSplash", Application.loadedLevelName);
		// 0.4 s into the splash the level is not loaded yet; by 0.5 s it is.
		Run(0.4f);
		Assert.Equal("LevelSplash", Application.loadedLevelName);
		Run(0.1f);
		Assert.Equal("Level1-2", Application.loadedLevelName);
		Assert.Equal("Level1-2", LevelLoadDoor.currentLevel);
	}

	[Fact]
	public void MusicVolumeStepsTheIndicatorsAndTheCameraAndStopsAtItsEnds()
	{
		PlayerPrefs.SetFloat("MusicVolume", 0.8f);
		Load("Options");
		Run(0.1f);
		Assert.Equal("IndicatorOff", ShownTexture("MusicVolume_4").name);
		// Indicator 4 is off at 0.8 and on at 1; two clicks up from 0.8 and six down from 1 press
		// against each end, so the value must stop at 1 and at 0.
		for (int i = 0; i < 2; i++) { Click("Button_MusicUp]"); Run(0.6f); }
		Assert.Equal(1f, PlayerPrefs.GetFloat("MusicVolume"));
		Assert.Equal(1f, Get<AudioSource>("Main Camera").volume);
		Assert.Equal("IndicatorOn", ShownTexture("MusicVolume_4").name);
		for (int i = 0; i < 6; i++) { Click("Button_MusicDown]"); Run(0.6f); }
		Assert.Equal(0f, PlayerPrefs.GetFloat("MusicVolume"));
		Assert.Equal(0f, Get<AudioSource>("Main Camera").volume);
		Assert.Equal("IndicatorOff", ShownTexture("MusicVolume_0").name);
	}

	[Fact]
	public void OptionsAreSavedAndReadBack()
	{
		PlayerPrefs.SetFloat("ThumbstickMovement", 0.2f);
		Load("Options");
		Run(0.1f);
		// One click for each button, a frame apart, then 1.1 s before the prefs are read.
		foreach (string b in new[] { "ThumbstickUp", "CameraNear", "Fog", "Joystick", "Visible", "Link", "Quit", "Laser" }) Click("Button_" + b + "]");
		Run(1.1f);
		// ThumbstickUp raises 0.2 to 0.3, and CameraNear leaves CameraDistance at 0.95.
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("ThumbstickMovement"), 4);
		Assert.Equal("IndicatorOn", ShownTexture("ThumbstickMovement_2").name);
		Assert.Equal(0.95f, PlayerPrefs.GetFloat("CameraDistance"), 4);
		Assert.Equal("IndicatorOff", ShownTexture("CameraDistance_2").name);
		Assert.Equal(1f, PlayerPrefs.GetFloat("FogOn"));
		Assert.Equal(0, PlayerPrefs.GetInt("JoystickControls"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("ButtonVisible"));
		Assert.Contains("http://www.example.com", Application.OpenedURLs);
		Assert.Contains("Application.Quit", Debug.Logged);
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentGun"));
		// Laser changes the gun only once the Laser pref is set: CurrentGun becomes 1 and the gun
		// indicator moves to that button's x.
		PlayerPrefs.SetInt("Laser", 1);
		Click("Button_Laser]");
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentGun"));
		Assert.Equal(Find("Button_Laser").transform.position.x, Find("Indicator_Gun").transform.position.x);
		// Reloading checks that the saved choices set the button textures and the indicator when
		// the scene loads.
		Load("Options");
		Run(0.1f);
		Assert.Equal("Button_FogOn", ShownTexture("Button_Fog").name);
		Assert.Equal("Button_JoystickOff", ShownTexture("Button_Joystick").name);
		Assert.Equal("Button_VisibleOn", ShownTexture("Button_Visible").name);
		Assert.Equal(Find("Button_Laser").transform.position.x, Find("Indicator_Gun").transform.position.x);
	}

	[Fact]
	public void TutorialPagesWrapRound()
	{
		TutorialScreen.ScreenPosition = 0;
		Load("HowToPlay");
		Run(0.1f);
		// On this screen the music down and up buttons turn the pages: back from page 0 wraps to
		// HowTo5, and forward from there wraps to HowTo0.
		Click("Button_MusicDown]");
		Run(1.1f);
		Assert.Equal("HowTo5", ShownTexture("TutorialPage").name);
		Click("Button_MusicUp]");
		Run(0.1f);
		Assert.Equal("HowTo0", ShownTexture("TutorialPage").name);
	}

	[Fact]
	public void FirstLevelThroughTheLoadingScreenPlaysTheIntroOnce()
	{
		Load("TitleMenu");
		PlayerPrefs.SetInt("PlayVideos", 1);
		for (int i = 0; i < 2; i++)
		{
			Load("HowToPlay");
			Run(0.1f);
			Click("Button_Play]");
			// While the tutorial is on, the screen goes black as the first level loads.
			Assert.True(RunUntil(() => Application.loadedLevelName == "LevelSplash", 1));
			// The black texture covers the whole 480 by 320 screen the base sets up.
			Assert.Contains("Texture (0, 0, 480, 320) \"Black\"", GUI.Drawn);
			Run(0.6f);
			Assert.Equal("Level1-1", Application.loadedLevelName);
		}
		// Over two passes the intro plays once, and IntroVideo ends at 0.
		Assert.Equal(1, Movies("Final_Intro.mp4"));
		Assert.Equal("LEVEL 1-1", LevelLoadDoor.LevelToLoadName);
		Assert.Equal(0, PlayerPrefs.GetInt("IntroVideo"));
	}

	[Fact]
	public void CreditsPlayTheirMovie()
	{
		Load("Credits");
		// The first load plays the credits movie; the second, with PlayVideos saved as 0, adds
		// none.
		Assert.Equal(1, Movies("Final_Credits.mp4"));
		PlayerPrefs.SetInt("PlayVideos", 0);
		Load("Credits");
		Assert.Equal(1, Movies("Final_Credits.mp4"));
	}

	[Fact]
	public void StatsShowTheSavedTotals()
	{
		PlayerPrefs.SetInt("Continue", 1);
		PlayerPrefs.SetInt("TotalTimePlayed", 3725);
		PlayerPrefs.SetInt("TotalEnemiesDestroyed", 12345678);
		PlayerPrefs.SetInt("TotalAttempts", 7);
		PlayerPrefs.SetInt("PlayerPoints", 1700);
		Load("Stats");
		Run(0.1f);
		// 3725 s reads 01:02:05. The kill count is capped at 9999999, and the time is capped at
		// 99:59:59, which 400000 s (about 111 h) goes past.
		Assert.Equal("01:02:05", Get<TextMesh>("Text_TimePlayed").text);
		Assert.Equal("9999999", Get<TextMesh>("Text_EnemiesDestroyed").text);
		Assert.Equal("7", Get<TextMesh>("Text_Attempts").text);
		Assert.Equal("1700", Get<TextMesh>("Text_TotalScore").text);
		PlayerPrefs.SetInt("TotalTimePlayed", 400000);
		Load("Stats");
		Assert.Equal("99:59:59", Get<TextMesh>("Text_TimePlayed").text);
		Assert.Equal("1700", Get<TextMesh>("Text_TotalScore").text);
	}

	[Fact]
	public void EraseWritesTheStartingSave()
	{
		PlayerPrefs.SetInt("Continue", 1);
		PlayerPrefs.SetInt("TotalTimePlayed", 3725);
		Load("Stats");
		Run(0.1f);
		Click("Erase");
		Run(0.3f);
		Assert.Equal("Stats", Application.loadedLevelName);
		// Erase stays on Stats, and the time played reads zero again.
		Assert.Equal("00:00:00", Get<TextMesh>("Text_TimePlayed").text);
	}
}
