// The mini-game levels as a player meets them: space invaders (Level0-1), ring toss (Level0-2)
// and the gun range (Level0-3), each to its results screen; and the timer running out.
using System.Linq;
using UnityEngine;
using Xunit;

public class MiniGameTest : GameTest
{
	static GameObject[] Invaders { get { return Engine.Objects.Where(g => g.name == "Invader").ToArray(); } }
	/// <summary>The bottom row's invader with the largest x: the robot can stand past it, clear of the row.</summary>
	static GameObject Lead { get { return Invaders.Where(g => g.transform.position.y < 9).OrderBy(g => g.transform.position.x).Last(); } }

	static void Start(string level, float seconds)
	{
		Random.seed = 3;
		Load(level);
		Get<Timer>("Timer").countDownSeconds = seconds;
	}

	[Fact]
	public void InvadersMarchWrapFireAndTheLevelEndsWhenTheScoreRunsOut()
	{
		Start("Level0-1", 60);
		GameObject first = Invaders[0], lead = Invaders[9];
		Run(1);
		Assert.Equal(-25f, first.transform.position.x, 1);
		// The lead crossed the larger-x border and came back in at the other side.
		Assert.InRange(lead.transform.position.x, LevelManager.RightBorder + 10, -30);
		Assert.True(Enumerable.Range(0, 400).Any(i => { Engine.Frame(); return Count("InvaderShot(Clone)") > 0; }));
		EnemyTest.FireAt(Lead);
		// Each invader the shot hits on its way costs a point and speeds the rest up.
		int kills = 30 - SpaceInvaders.Score;
		Assert.True(kills >= 1);
		Assert.Equal(30 - kills, Invaders.Length);
		Assert.Equal(1 + 1.5f * kills, SpaceInvaders.Speed);
		Assert.Equal(SpaceInvaders.Score.ToString(), Get<TextMesh>("SpaceInvaders").text);
		SpaceInvaders.Score = 1;
		EnemyTest.FireAt(Lead);
		Assert.Equal("LevelEnd_Invaders", Application.loadedLevelName);
		Assert.Equal(Timer.timeLeft * 100, PlayerPrefs.GetFloat("levelTime"), 1);
		Assert.True(Timer.timeLeft > 50);
	}

	[Fact]
	public void TwoShotsMeetingOneInvaderInOneStepCountItOnce()
	{
		Start("Level0-1", 60);
		Run(0.1f);
		for (int i = 0; i < 2; i++) Object.Instantiate(Resources.Load("Objects/PlayerProjectile 0"), Lead.transform.position, Quaternion.identity);
		Engine.Frame();
		Assert.Equal(29, SpaceInvaders.Score);
		Assert.Equal(29, Invaders.Length);
	}

	[Fact]
	public void WhenTheTimerRunsOutTheResultsReadThisRunAtZero()
	{
		PlayerPrefs.SetFloat("levelTime", 600);
		PlayerPrefs.SetString("displayTimeSec", "06");
		Start("Level0-1", 1);
		Run(1.5f);
		Assert.Equal("LevelEnd_Invaders", Application.loadedLevelName);
		Assert.Equal(0f, PlayerPrefs.GetFloat("levelTime"));
		Run(3);
		Assert.Equal("00", Get<TextMesh>("TimeSec").text);
		Assert.Equal("0", Get<TextMesh>("LevelPoints").text);
		Assert.Empty(Errors);
	}

	[Fact]
	public void RingsFlyUpAndEachOneShotScores()
	{
		Start("Level0-2", 4);
		GameObject ring = Find("Ring");
		Run(2);
		Assert.InRange(ring.transform.position.y, 190, 200);
		EnemyTest.FireAt(ring);
		Assert.Equal(1, RingTossController.Points);
		Assert.Equal("1", Get<TextMesh>("RingTossController").text);
		Run(2);
		Assert.Equal("LevelEnd_Rings", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("RingsHit"));
		Assert.Empty(Errors);
	}

	[Fact]
	public void TheGunRangeFiresTheBazookaAndGivesTheGunBack()
	{
		PlayerPrefs.SetInt("CurrentGun", 1);
		Start("Level0-3", 3);
		Run(1.1f);
		Assert.Equal(4, PlayerControl.CurrentGun);
		Assert.Equal(4f, PlayerControl.GunDamageAmount);
		GameObject target = Find("Target");
		EnemyTest.FireAt(target);
		// A target is a trigger: a shot that lives on may score the targets behind it too.
		int points = GunRangeController.Points;
		Assert.InRange(points, 1, 4);
		Assert.Equal(points.ToString(), Get<TextMesh>("GunRangeController").text);
		Assert.True(target.transform.position.y < -90);
		// The bazooka's kick leaves the robot on the ground, which spans the borders.
		Run(0.5f);
		Assert.Equal(2f, Find("Player").transform.position.y, 1);
		Run(1.5f);
		Assert.Equal("LevelEnd_Range", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentGun"));
		Assert.Equal(points, PlayerPrefs.GetInt("RangeHit"));
		Assert.Empty(Errors);
	}
}
