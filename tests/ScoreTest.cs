// Finishing a level, the tally on LevelEnd, the mini-game results, and the achievements and
// leaderboards on iPhone and Android.
using System.Linq;
using UnityEngine;
using Xunit;

public class ScoreTest : GameTest
{
	public ScoreTest()
	{
		// Static state survives from one test to the next. These lines clear the recorded unlocks
		// and submissions and drop any Android bridge, so each test sees only its own posts.
		OpenFeint.Unlocked.Clear(); OpenFeint.Submitted.Clear();
		OpenFeintFacade.Unlocked.Clear(); OpenFeintFacade.Submitted.Clear();
		OpenFeintAndroid.instance = null; OpenFeintAndroid.openFeint = null;
		Language.useLang = LanguageCode.EN;
		Level013.rescuedCivilian = false; Level013.killedImp = false;
		LevelManager.CurrentPrefsLevel = "Level1-1"; LevelLoadDoor.currentLevel = "Level1-1";
	}

	/// <summary>What the exit door's CalculateTime saves: the counts, and the time in hundredths.</summary>
	static void Finished(float energy, float gears, float levelTime, float enemies = 0)
	{
		// Each total is 100, so every collected count reads directly as a percentage. levelTime is
		// in hundredths: 1800 is 18.00 seconds.
		PlayerPrefs.SetFloat("LevelEnergy", 100); PlayerPrefs.SetFloat("EnergyCollected", energy);
		PlayerPrefs.SetFloat("LevelEnemies", 100); PlayerPrefs.SetFloat("EnemiesKilled", enemies);
		PlayerPrefs.SetFloat("LevelGears", 100); PlayerPrefs.SetFloat("GearsCollected", gears);
		PlayerPrefs.SetFloat("levelTime", levelTime);
	}

	static string Text(string name) { return Get<TextMesh>(name).text; }

	/// <summary>Level1-1, whose RunTimeScripts' LevelManager the exit door calls.</summary>
	static void LoadExitScene()
	{
		Load("Level1-1");
	}

	[Fact]
	public void FinishingALevelSavesTheTimeAndLevelEndTalliesIt()
	{
		LoadExitScene();
		// Each frame is two hundredths of a second. So 4198 frames give 8396 hundredths, or 83.96
		// s, which is displayed as 1:23.9.
		Engine.Frame(4198);
		// These counts give 7/9 energy = 77% (77.7 cut down), 2/4 enemies = 50% and 3/3 gears =
		// 100%.
		LevelManager.LevelEnergy = 9; LevelManager.EnergyCollected = 7; LevelManager.LevelEnemies = 4; LevelManager.EnemiesKilled = 2;
		LevelManager.LevelGears = 3; PlayerControl.TotalGears = 3;
		Find("RunTimeScripts").SendMessage("CalculateTime");
		Assert.Equal("1:23.9", PlayerPrefs.GetString("displayTime"));
		Assert.Equal("1:23.9", PlayerPrefs.GetString("displayTimeBest"));
		// The saved totals rise from 1000 to 23368 (1000 + 22368 level points) and from 10 to 35
		// coins, since the silver medal pays 25.
		PlayerPrefs.SetInt("PlayerPoints", 1000); PlayerPrefs.SetInt("PlayerCoins", 10);
		Load("LevelEnd");
		Run(0.1f);
		Assert.False(Shown("Next") || Shown("Retry"));
		Run(6);
		// 77% energy, 50% enemies, 100% gears and 8396 hundredths: 6314 + 5850 + 3100 + 6604, and 500 for the gears, on the total too.
		Assert.Equal(new[] { "1", "23", "77%", "50%", "100%", "22368", "23368" },
			new[] { "TimeMin", "TimeSec", "Energy", "Enemies", "Gears", "LevelPoints", "TotalPoints" }.Select(Text));
		Assert.Equal(23368, PlayerPrefs.GetInt("PlayerPoints"));
		Assert.Equal(35, PlayerPrefs.GetInt("PlayerCoins"));
		Assert.Equal(3, PlayerPrefs.GetInt("Level1-1"));
		Assert.Equal("Silver", Get<Renderer>("Coin").material.name);
		Assert.Equal(new[] { 77, 50, 100, 22368 }, new[] { "Energy", "Enemies", "Gears", "Points" }.Select(k => PlayerPrefs.GetInt("Level1-1" + k)));
		Assert.True(Shown("Next") && Shown("Retry"));
		Assert.Empty(Errors);
	}

	[Fact]
	public void InvadersResultsPayTheRescueBonus()
	{
		// With the rescue flag set and a levelTime of 1250, Invaders pays 37500 points and 50
		// coins and saves a 4 for Level0-1.
		Level013.rescuedCivilian = true;
		LevelManager.CurrentPrefsLevel = LevelLoadDoor.currentLevel = "Level0-1";
		PlayerPrefs.SetFloat("levelTime", 1250); PlayerPrefs.SetString("displayTimeSec", "12");
		Load("LevelEnd_Invaders");
		Run(5);
		Assert.Equal("12", Text("TimeSec"));
		Assert.Equal("37500", Text("LevelPoints"));
		Assert.Equal("50", Text("GoldNumber"));
		Assert.Equal(50, PlayerPrefs.GetInt("PlayerCoins"));
		Assert.Equal(4, PlayerPrefs.GetInt("Level0-1"));
		Assert.True(Shown("Next") && Shown("Retry"));
		Assert.Empty(Errors);
	}

	[Fact]
	public void OnIPhoneLevelEndUnlocksAndSubmitsToTheLeaderboard()
	{
		Application.platform = RuntimePlatform.IPhonePlayer;
		PlayerPrefs.SetInt("LeaderBoardID", 764396);
		PlayerPrefs.SetInt("TotalEnemiesDestroyed", 30); PlayerPrefs.SetInt("PlayerPoints", 90000);
		// Every level is set to 4: worlds 0 to 3, three levels in world 0 and ten in each of the
		// others. Then Level1-1 is set back to 1, so it is the only one missing.
		for (int w = 0; w < 4; w++) for (int i = 1; i <= (w == 0 ? 3 : 10); i++) PlayerPrefs.SetInt("Level" + w + "-" + i, 4);
		PlayerPrefs.SetInt("Level1-1", 1);
		// This run scores 25000, which is the value later submitted. On top of the 90000 already
		// saved, it takes the points past 100000.
		Finished(100, 100, 1800);
		Load("LevelEnd");
		Run(6);
		// Kills exactly 30, points past 100000, and this gold makes every level gold.
		Assert.Equal(new[] { "1008092", "1008132", "1067702" }, OpenFeint.Unlocked);
		Click("[SubmitButton]");
		Assert.Equal(new[] { "764396:25000" }, OpenFeint.Submitted);
		Assert.Equal("DONE", Text("Text_SUBMIT"));
		Click("[LeaderBoardButton]");
		Assert.Contains("OpenFeint.LaunchDashboardWithLeaderboardID 764396", Debug.Logged);
		Assert.Empty(Errors);
	}

	[Fact]
	public void OnAndroidTheBridgeFromTheTitleMenuPostsAndIsKeptAcrossLoads()
	{
		Application.platform = RuntimePlatform.Android;
		Load("TitleMenu");
		Run(0.1f);
		PlayerPrefs.SetInt("LeaderBoardID", 764396);
		PlayerPrefs.SetInt("TotalEnemiesDestroyed", 10);
		Finished(100, 100, 1800);
		Load("LevelEnd");
		Run(6);
		// Only 10 kills are set here and no earlier points, so exactly one achievement unlocks on
		// Android.
		Assert.Equal(new[] { 1008082 }, OpenFeintFacade.Unlocked);
		Click("[SubmitButton]");
		Click("[LeaderBoardButton]");
		Assert.Equal(new[] { "764396:25000" }, OpenFeintFacade.Submitted);
		Assert.Contains("OpenFeintFacade.LaunchDashboardWithLeaderboardID 764396", Debug.Logged);
		Load("TitleMenu");
		Run(0.1f);
		// Loading TitleMenu a second time must not add a second AndroidOpenFeint bridge.
		Assert.Single(Engine.Objects, o => o.name == "AndroidOpenFeint");
		Assert.Empty(Errors);
	}

	[Theory]
	[InlineData(RuntimePlatform.IPhonePlayer, "OpenFeint.LaunchDashboard")]
	[InlineData(RuntimePlatform.Android, "OpenFeintFacade.OpenDashboard")]
	public void TheDashboardButtonOpensTheDashboard(RuntimePlatform platform, string logged)
	{
		Application.platform = platform;
		Load("TitleMenu");
		Run(0.1f);
		Click("[Button_OpenFeint]");
		Assert.Contains(logged, Debug.Logged);
		Assert.Empty(Errors);
	}

	[Fact]
	public void TheTestScreensSixButtonsCallTheService()
	{
		Load("OFTest");
		Run(0.1f);
		// These four buttons only write to the log. Only Unlock and InGameNotification add the id
		// to Unlocked.
		foreach (string b in new[] { "Leaderboards", "Achievements", "Dashboard", "Update" }) Click(b);
		Assert.Empty(OpenFeint.Unlocked);
		Click("Unlock");
		Click("InGameNotification");
		Assert.Equal(new[] { "889482" }, OpenFeint.Unlocked);
		Assert.Equal(new[] { "OpenFeint.LaunchDashboard leaderboards", "OpenFeint.LaunchDashboard achievements", "OpenFeint.LaunchDashboard",
			"OpenFeint.UpdateAchievement 889482 10%", "OpenFeint.UnlockAchievement 889482", "OpenFeint.InGameNotification notification" }, Debug.Logged);
	}

	// ---------------------------------------------------------------- the rules

	[Theory]
	[InlineData(100, 0, 3201, 0, 2, "Bronze")]   // 19999
	[InlineData(100, 0, 3200, 0, 3, "Silver")]   // 20000
	[InlineData(100, 100, 1800, 0, 4, "Gold")]   // 25000 with every gear
	[InlineData(100, 0, 0, 0, 3, "Silver")]      // 23200 + 15000, gears missing
	[InlineData(0, 0, 15000, 4, 4, "Bronze")]    // a bronze run keeps an earlier gold
	public void TheMedalFollowsTheScoreAndIsOnlyRaised(float energy, float gears, float time, int before, int saved, string medal)
	{
		// The saved value is the higher of the earlier one and this run's, while Coin shows only
		// this run's medal.
		PlayerPrefs.SetInt("Level1-1", before);
		Finished(energy, gears, time);
		Load("LevelEnd");
		Run(6);
		Assert.Equal(saved, PlayerPrefs.GetInt("Level1-1"));
		Assert.Equal(medal, Get<Renderer>("Coin").material.name);
	}

	[Theory]
	[InlineData("LevelEnd_Rings", 19, 0, "Bronze")]
	[InlineData("LevelEnd_Rings", 20, 25, "Silver")]
	[InlineData("LevelEnd_Range", 34, 25, "Gold")]
	[InlineData("LevelEnd_Invaders", 0, 0, "Bronze")]
	public void MiniGameResultsPayFromSilverUp(string scene, int points, int coins, string medal)
	{
		// Both controllers get the points so that either Rings or Range can read them. Invaders
		// uses neither, and Bronze pays 0 coins.
		RingTossController.Points = GunRangeController.Points = points;
		Load(scene);
		Run(5);
		Assert.Equal(coins, PlayerPrefs.GetInt("PlayerCoins"));
		Assert.Equal(medal, Get<Renderer>("Coin").material.name);
	}

	[Theory]
	[InlineData(false, 60f, 90f, "1:00.0", "1:30.0")]
	[InlineData(true, 20f, 10f, "0:20.0", "0:10.0")]
	public void ABestTimeIsKeptAgainstAWorseOne(bool invaders, float first, float second, string best, string shown)
	{
		LoadExitScene();
		// With the Invaders flag off, the lower time is kept as best (60 against 90). With it on,
		// the higher time is kept (20 against 10). Level1-1Time keeps the first value in both
		// cases.
		Find("RunTimeScripts").GetComponent<LevelManager>().Invaders = invaders;
		foreach (float t in new[] { first, second })
		{
			LevelManager.levelTime = t;
			Timer.timeLeft = t;
			Find("RunTimeScripts").SendMessage("CalculateTime");
		}
		Assert.Equal(first, PlayerPrefs.GetFloat("Level1-1Time"));
		Assert.Equal(best, PlayerPrefs.GetString("displayTimeBest"));
		Assert.Equal(shown, PlayerPrefs.GetString("displayTime"));
	}

	[Fact]
	public void AWorseScoreKeepsTheBestsAndOffersNoSubmit()
	{
		Application.platform = RuntimePlatform.IPhonePlayer;
		// The earlier bests of 30000 points and 90% energy beat this run, so they stay on screen
		// and Submit is hidden. The leaderboard button is still shown.
		PlayerPrefs.SetInt("Level1-1Points", 30000); PlayerPrefs.SetInt("Level1-1Energy", 90);
		Finished(50, 0, 15000);
		Load("LevelEnd");
		Run(6);
		Assert.Equal("30000", Text("LevelPointsBest"));
		Assert.Equal("90%", Text("EnergyBest"));
		LevelEnd_Score score = Get<LevelEnd_Score>("LevelEnd_Score");
		Assert.False(score.SubmitButton.active);
		Assert.True(score.LeaderBoardButton.active);
	}

	[Theory]
	[InlineData(29, null)]
	[InlineData(500, "1008122")]
	public void KillAchievementsUnlockOnlyAtTheirExactCount(int kills, string unlocked)
	{
		Application.platform = RuntimePlatform.IPhonePlayer;
		// 29 kills unlock nothing, while exactly 500 unlock one achievement.
		PlayerPrefs.SetInt("TotalEnemiesDestroyed", kills);
		Finished(0, 0, 15000);
		Load("LevelEnd");
		Run(0.1f);
		Assert.Equal(unlocked == null ? new string[0] : new[] { unlocked }, OpenFeint.Unlocked);
	}

	[Theory]
	[InlineData(RuntimePlatform.IPhonePlayer)]
	[InlineData(RuntimePlatform.Android)]
	public void NothingIsPostedWithoutALoggedInUser(RuntimePlatform platform)
	{
		Application.platform = platform;
		// Without sign-in, inputs that unlock achievements elsewhere in this class (100000 points,
		// or 10 kills on Android) post nothing. A direct PostScore through the bridge records
		// nothing either.
		OpenFeint.hasUserApprovedFeint = OpenFeintFacade.SignedIn = false;
		Load("TitleMenu");
		Run(0.1f);
		PlayerPrefs.SetInt("PlayerPoints", 100000);
		PlayerPrefs.SetInt("TotalEnemiesDestroyed", platform == RuntimePlatform.Android ? 10 : 0);
		Finished(100, 100, 1800);
		Load("LevelEnd");
		Run(6);
		LevelEnd_Score score = Get<LevelEnd_Score>("LevelEnd_Score");
		Assert.False(score.SubmitButton.active || score.LeaderBoardButton.active);
		Assert.Empty(OpenFeint.Unlocked);
		Assert.Empty(OpenFeintFacade.Unlocked);
		if (platform == RuntimePlatform.Android) OpenFeintAndroid.instance.PostScore(25000, "764396");
		Assert.Empty(OpenFeintFacade.Submitted);
	}
}
