// The main path as a new user plays it: New Game on the title, the first world map's doors, the
// splash, Level1-1, the tally on LevelEnd and on to the map; the map's buttons (medals, Back, the
// worlds) and the
// plain level-end buttons.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PathTest : GameTest
{
	/// <summary>
	/// Collects every scene name handed to Engine.LevelLoading, in order. The first entry is the
	/// test's own Load, so a door taken from the map shows up as map, then splash, then level.
	/// </summary>
	readonly List<string> loads = new List<string>();

	public PathTest()
	{
		// xUnit builds a new instance for each test, so each test starts with an empty list and
		// its own hook.
		Engine.LevelLoading = loads.Add;
	}


	[Fact]
	public void NewGameWritesTheStartingSaveAndLoadsTheFirstWorldMap()
	{
		Load("TitleMenu");
		// A medal is saved for Level1-5 before New Game is clicked. When Level1-5 later reads 0,
		// that shows the save was wiped and not just left unset.
		PlayerPrefs.SetInt("Level1-5", 3);
		Run(2f);
		Click("New Game");
		Run(0.1f);
		Assert.Equal("LevelSelect_W1", Application.loadedLevelName);
		// NewGameButton wipes the save; the new-game door's ResetPlayerData writes the first-run defaults.
		Assert.Equal(1, PlayerPrefs.GetInt("MapButton"));
		// Keys and expected values pair up by position: Continue, Level1-1 and SKATE SHOP are 1,
		// while Level1-2 and the pre-seeded Level1-5 are 0.
		Assert.Equal(new[] { 1, 1, 0, 0, 1 }, new[] { "Continue", "Level1-1", "Level1-2", "Level1-5", "SKATE SHOP" }.Select(k => PlayerPrefs.GetInt(k)));
		Assert.Equal(1, PlayerPrefs.GetInt("WorldMap"));
		Assert.Equal("LevelSelect_W1", PlayerPrefs.GetString("BackButton"));
		Assert.True(LevelManager.LevelSelectScreen);
		Assert.Empty(Errors);
	}

	[Fact]
	public void OnTheMapALockedDoorStaysShutAndAnUnlockedOneLeadsThroughTheSplashToItsLevel()
	{
		PlayerPrefs.SetInt("Continue", 1);
		PlayerPrefs.SetInt("Level1-1", 1);
		Load("LevelSelect_W1");
		Run(0.5f);
		// Holding the right arrow moves the robot toward negative x, as the x < -56 check shows.
		// The robot starts at -38, so it rides past the Level1-2 door, which must keep its lock
		// mesh, not play DoorOpen and not change the scene.
		Robot.transform.position = new Vector3(-38, 2, 0);
		Input.Press(KeyCode.RightArrow);
		Assert.True(RunUntil(() => Robot.transform.position.x < -56, 3));
		Transform locked = Find("Door_Level1-2").transform;
		Assert.True(locked.Find("LockMesh").renderer.enabled);
		Assert.False(locked.Find("DoorMesh").animation.IsPlaying("DoorOpen"));
		Assert.Equal("LevelSelect_W1", Application.loadedLevelName);

		// Moving the robot to x = -5 puts it at Level1-1's door. The run only counts once Level1-1
		// itself has loaded, and the load list must show the splash in between.
		Robot.transform.position = new Vector3(-5, 2, 0);
		Assert.True(RunUntil(() => Application.loadedLevelName == "Level1-1", 3));
		Assert.Equal(new[] { "LevelSelect_W1", "LevelSplash", "Level1-1" }, loads);
		Assert.Equal("LEVEL 1-1", LevelLoadDoor.LevelToLoadName);
		// Besides the level name shown on the splash, taking the door stores a LeaderBoardID for
		// the level.
		Assert.Equal(11, PlayerPrefs.GetInt("LeaderBoardID"));
		Assert.Empty(Errors);
	}

	[Fact]
	public void FinishingLevel1_1ShowsTheTallyOnLevelEndAndNextGoesOnToTheMap()
	{
		PlayerPrefs.SetInt("Continue", 1);
		PlayerPrefs.SetInt("Level1-1", 1);
		PlayerPrefs.SetInt("WorldMap", 1);
		// Level1-1 is loaded directly rather than through its map door, so the current level is
		// set by hand first.
		LevelLoadDoor.currentLevel = "Level1-1";
		Load("Level1-1");
		// The robot starts at x = -160, close enough that holding right reaches LevelEnd within
		// three seconds.
		Robot.transform.position = new Vector3(-160, 2, 0);
		Run(1f);
		Input.Press(KeyCode.RightArrow);
		Assert.True(RunUntil(() => Application.loadedLevelName == "LevelEnd", 3));
		Input.Release(KeyCode.RightArrow);
		Run(0.1f);
		// The Next button stays hidden while the tally counts up. After six more seconds
		// TotalPoints has text and the saved medal for Level1-1 is 2.
		Assert.False(Shown("\"Next\""));
		Run(6f);
		Assert.NotEqual("", Get<TextMesh>("TotalPoints").text);
		Assert.Equal(2, PlayerPrefs.GetInt("Level1-1"));
		Click("\"Next\"");
		Run(0.3f);
		Assert.Equal("LevelSelect_W1", Application.loadedLevelName);
		// A saved value of 2 appears on the map as a Bronze medal on the door, and finishing
		// Level1-1 also hides Level1-2's lock.
		Assert.Equal("Bronze", Find("Door_Level1-1").transform.Find("Medal").renderer.material.name);
		Assert.False(Find("Door_Level1-2").transform.Find("LockMesh").renderer.enabled);
		Assert.Empty(Errors);
	}

	[Fact]
	public void TheMapsTutorialPopUpOnceResumedKeepsLevel1_2sShut()
	{
		PlayerPrefs.SetInt("Continue", 1);
		PlayerPrefs.SetInt("Tutorial", 1);
		Load("LevelSelect_W1");
		Run(0.5f);
		Input.Press(KeyCode.RightArrow);
		// A time scale of 0 is how the test detects that the tutorial pop-up has frozen the game.
		Assert.True(RunUntil(() => Time.timeScale == 0, 2));
		Input.Release(KeyCode.RightArrow);
		Assert.Equal(Language.Get("LEVELSELECT"), Get<TextMesh>("TutorialText0").text);
		Assert.False(Shown("Back"));
		Click("[TutorialResume]");
		Run(0.5f);
		Assert.True(Shown("Back"));
		// Level1-2 is loaded in the same test after the map's pop-up was resumed. Its
		// TutorialPopUp object still exists, yet time keeps running while the robot rides.
		Load("Level1-2");
		Input.Press(KeyCode.RightArrow);
		Assert.True(RunUntil(() => Robot.transform.position.x < -30, 3));
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(Find("TutorialPopUp"));
		Assert.Empty(Errors);
	}

	[Fact]
	public void TheContinueDoorLeadsThroughTheSplashToTheSavedWorld()
	{
		PlayerPrefs.SetInt("Continue", 1);
		Load("LevelSelect_W1");
		Run(0.5f);
		Input.Press(KeyCode.LeftArrow);
		// With the left arrow held from the map's start, the robot reaches the Continue door. The
		// test waits for the third load, which is the splash followed by the saved world's map.
		Assert.True(RunUntil(() => loads.Count == 3, 3));
		Assert.Equal(new[] { "LevelSelect_W1", "LevelSplash", "LevelSelect_W1" }, loads);
		Assert.Empty(Errors);
	}

	[Fact]
	public void MapButtonsLightTheOpenLevelsAndTheMarkerFollowsTheChosenOne()
	{
		PlayerPrefs.SetInt("Continue", 1);
		PlayerPrefs.SetInt("Level1-1", 1); PlayerPrefs.SetInt("Level1-2", 1); PlayerPrefs.SetInt("MapButton", 2);
		Load("LevelSelect_W1");
		Run(0.1f);
		Vector3 second = Find("MapButton_Level1-2").transform.position;
		// MapButton 2 puts the MapRoboto marker 200 units above the second button and labels it
		// LEVEL 1-2. Level1-3's button stays hidden because only Level1-1 and Level1-2 are opened.
		Assert.Equal(second + new Vector3(0, 200, 0), Find("MapRoboto").transform.position);
		Assert.Equal("LEVEL 1-2", Get<TextMesh>("MapLabel").text);
		Assert.False(Shown("MapButton_Level1-3"));
		Click("MapButton_Level1-1");
		// One frame lets the click update the current level, the label and the marker.
		Engine.Frame();
		Assert.Equal("Level1-1", MapButton.currentLevel);
		Assert.Equal("LEVEL 1-1", Get<TextMesh>("MapLabel").text);
		Assert.Equal(Find("MapButton_Level1-1").transform.position.x, Find("MapRoboto").transform.position.x);
		Assert.Empty(Errors);
	}

	[Fact]
	public void PauseHidesTheMapButtonsAndTheyChangeWorldsAndGoBack()
	{
		PlayerPrefs.SetInt("Continue", 1);
		Load("LevelSelect_W1");
		Run(0.1f);
		// World 1 has no previous world, so that button is never shown there.
		Assert.False(Shown("Previous World"));
		Click("[Pause]");
		Engine.Frame();
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Shown("Back") || Shown("Next World"));
		Click("[Resume]");
		Run(0.3f);
		Assert.True(Shown("Back") && Shown("Next World"));
		Click("Next World");
		Run(0.3f);
		Assert.Equal("LevelSelect_W2", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("WorldMap"));
		Click("Previous World");
		Run(0.3f);
		Assert.Equal("LevelSelect_W1", Application.loadedLevelName);
		Click("Back");
		Run(0.3f);
		Assert.Equal("TitleMenu", Application.loadedLevelName);
		Assert.Empty(Errors);
	}

	[Theory]
	[InlineData("\"Map\"", "LevelSelect")]
	[InlineData("Submit Score", "LevelSelect")]
	[InlineData("Try Again", "Level1-1")]
	[InlineData("\"Menu\"", "TitleMenu")]
	public void LevelEndsPlainButtonsLoadTheirScenes(string button, string scene)
	{
		LevelLoadDoor.currentLevel = "Level1-1";
		// With 3 tries, 100 total points and 50 level points, the labels read "Total Attempts : 3"
		// and "Total Score : 150" (100 + 50). Showing them resets PlayerTotalTries to 1.
		StartGame.PlayerTotalTries = 3;
		StartGame.PlayerTotalPoints = 100; PlayerControl.CurrentLevelPoints = 50;
		Load("LevelEnd");
		Run(0.1f);
		Assert.Equal("Total Attempts : 3", Get<GUIText>("Text_Tries").text);
		Assert.Equal("Total Score : 150", Get<GUIText>("Text_TotalScore").text);
		Assert.Equal(1, StartGame.PlayerTotalTries);
		Click(button);
		Run(0.1f);
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Empty(Errors);
	}
}
