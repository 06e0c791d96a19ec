// The three boss fights in their levels (Level1-10, Level2-10, Level3-10): riding into the trigger
// wakes the boss, its clips send the attack steps, five shots at its weak spot kill it, and its
// death saves what it unlocks; then the rules the fights rest on.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTest : GameTest
{
	static float Bar { get { return Find("EndBossEnergy").transform.localScale.x; } }
	static SideScroll Scroll { get { return Camera.main.GetComponent<SideScroll>(); } }

	/// <summary>On the phone: holds the thumbstick toward the boss, off the ledge, until its trigger wakes it, then lets go and
	/// comes to rest facing it.</summary>
	static void RideIn()
	{
		Run(0.5f);
		HoldStick();
		Assert.True(RunUntil(() => LevelManager.EndBossLevel, 3));
		Input.Touches.Clear();
		Assert.True(RunUntil(() => Find("Player").rigidbody.velocity.magnitude < 0.1f, 1));
	}

	/// <summary>Holds the thumbstick toward the boss's side (-x).</summary>
	static void HoldStick()
	{
		Rect stick = Get<GUITexture>("ThumbStick").GetScreenRect();
		Input.Touches.Add(new Touch { fingerId = 0, position = new Vector2(stick.x + stick.width - 5, stick.y + stick.height / 2), phase = TouchPhase.Began });
	}

	/// <summary>Taps the fire pad from the ground, once a hit's lock is over, and waits until the shot is gone (it bounces
	/// back out of the arena).</summary>
	static void Shoot()
	{
		Assert.True(RunUntil(() => PlayerControl.onGround && !PlayerControl.PlayerHit, 3));
		Rect fire = Get<GUITexture>("ActionTouchPad").GetScreenRect();
		Input.Touches.Add(new Touch { fingerId = 1, position = new Vector2(fire.x + fire.width / 2, fire.y + fire.height / 2), phase = TouchPhase.Began });
		Run(0.1f);
		Input.Touches.Clear();
		Assert.True(RunUntil(() => GameObject.FindGameObjectsWithTag("PlayerProjectile").Length == 0, 6));
	}

	static void OnThePhone()
	{
		Application.platform = RuntimePlatform.IPhonePlayer;
		PlayerPrefs.SetInt("JoystickControls", 1);
		PlayerControl.PlayerHit = false;
		OpenFeint.Unlocked.Clear();
	}

	[Fact]
	public void Boss1ClosesTheGateNarrowsTheCameraAndDiesOfFiveShotsUnlockingWorld2AndTheExitEndsTheLevel()
	{
		OnThePhone();
		LevelLoadDoor.currentLevel = "Level1-10";
		Load("Level1-10");
		// From the ledge at the start, a shot flies over the sleeping boss's weak spot.
		Shoot();
		Assert.Equal(10f, Bar);
		RideIn();
		Assert.True(Find("IntroDoor").animation.IsPlaying("GateClose1"));
		Assert.Equal(-197, Scroll.LeftBorder);
		Assert.Equal(-281, Scroll.RightBorder);
		Run(1.5f);
		Assert.Null(Find("Ibeam"));
		Assert.Equal("BossMusic", Camera.main.audio.clip.name);
		for (int hit = 1; hit <= 4; hit++) { Shoot(); Assert.Equal(10 - 2 * hit, Bar, 3); }
		Shoot();
		Assert.Null(Find("EndBossEnergyMeter"));
		Assert.Empty(Errors);
		Assert.Equal(2, PlayerPrefs.GetInt("WorldMap"));
		Assert.Equal(1, PlayerPrefs.GetInt("EndBossDead"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level0-2"));
		Assert.Contains("1008182", OpenFeint.Unlocked);
		Assert.False(LevelManager.EndBossLevel);
		Assert.Equal(20, Scroll.LeftBorder);
		Assert.Equal(-340, Scroll.RightBorder);
		// The shots' recoil left the robot inside the gate; the exit door past the arena ends the level.
		Assert.True(Find("Player").transform.position.x < Find("IntroDoor").transform.position.x);
		HoldStick();
		Assert.True(RunUntil(() => Application.loadedLevelName == "LevelEnd", 6));
		Assert.Equal(1, PlayerPrefs.GetInt("Level2-1"));
		Assert.Empty(Errors);
	}

	[Fact]
	public void Boss2DiesOfFiveShotsTakingItsTurretsAndUnlocksWorld3AndTheShield()
	{
		OnThePhone();
		PlayerPrefs.SetInt("HasShield", 0);
		PlayerPrefs.SetInt("TotalEnemiesDestroyed", 0);
		Load("Level2-10");
		RideIn();
		Assert.Equal(-217, Scroll.LeftBorder);
		Run(2f);
		Assert.True(Find("EndBoss2_Mesh").animation.IsPlaying("EndBoss2_FullAttack_copy"));
		// The eye's lasers fly at the player and can meet a shot on the way; a shot that misses is fired again.
		for (int hit = 1; hit <= 4; hit++)
		{
			for (int tries = 0; tries < 3 && Bar > 10 - 2 * hit + 0.1f; tries++) Shoot();
			Assert.Equal(10 - 2 * hit, Bar, 3);
		}
		for (int tries = 0; tries < 3 && Find("EndBoss2") != null; tries++) Shoot();
		Assert.Empty(Errors);
		Assert.Null(Find("EndBoss2"));
		Assert.Null(Find("TurretHolder"));
		Assert.Equal(3, PlayerPrefs.GetInt("WorldMap"));
		Assert.Equal(1, PlayerPrefs.GetInt("HasShield"));
		Assert.Equal(1, PlayerPrefs.GetInt("ShieldTutorial"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level0-3"));
		Assert.Equal(3, PlayerPrefs.GetInt("TotalEnemiesDestroyed"));
		Assert.Contains("1008192", OpenFeint.Unlocked);
		Assert.Equal(20, Scroll.LeftBorder);
	}

	[Fact]
	public void Boss3SinksAtEachHitAndDiesOfFiveShotsPuttingOutItsLaser()
	{
		OnThePhone();
		PlayerPrefs.SetInt("TotalAttempts", 1);
		Load("Level3-10");
		RideIn();
		Assert.Equal(-210, Scroll.LeftBorder);
		for (int hit = 1; hit <= 5; hit++)
		{
			// The last shot lands while the boss's laser burns.
			Assert.True(RunUntil(() => !EndBoss3.isHit && (hit < 5 || Find("LaserFX").particleEmitter.emit), 30));
			Shoot();
			if (hit < 5) Assert.Equal(10 - 2 * hit, Bar, 3);
		}
		Assert.Empty(Errors);
		Assert.Null(Find("EndBossEnergyMeter"));
		Assert.Null(Find("TurretHolder"));
		Assert.False(LevelManager.EndBossLevel);
		Assert.Equal(new[] { "1008202", "1008222" }, OpenFeint.Unlocked.Where(a => a == "1008202" || a == "1008222"));
		// The laser went out with the boss: the ride on to the exit door costs the robot nothing.
		float energy = Energy;
		HoldStick();
		Assert.True(RunUntil(() => Application.loadedLevelName == "LevelEnd" || Energy < energy, 8));
		Assert.Equal("LevelEnd", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("Level1-10")]
	[InlineData("Level2-10")]
	[InlineData("Level3-10")]
	public void WhileTheBossLivesTheRobotCanNeitherReachTheExitDoorNorGetBackOverTheGate(string level)
	{
		PlayerControl.PlayerHit = false;
		Load(level);
		Run(0.4f);
		// Ridden past the boss, then back at the gate, jumping all the while; its energy is kept up.
		foreach (KeyCode key in new[] { KeyCode.RightArrow, KeyCode.LeftArrow })
		{
			Input.Press(key);
			for (int i = 0; i < 500; i++)
			{
				if (i % 8 == 0) Input.Press(KeyCode.Space); else if (i % 8 == 4) Input.Release(KeyCode.Space);
				Engine.Frame();
				Find("PlayerEnergy").transform.localScale = new Vector3(4, 1, 1);
			}
			Input.Release(key);
		}
		Assert.Equal(level, Application.loadedLevelName);
		Assert.True(LevelManager.EndBossLevel);
		Assert.True(Robot.transform.position.x < Find("IntroDoor").transform.position.x);
	}

	[Fact]
	public void Boss1AttacksFourTimesThenLiftsThePlatformWhichAHitBringsDown()
	{
		PlayerControl.PlayerHit = false;
		Load("Level1-10");
		Run(0.1f);
		GameObject boss = Find("EndBoss1");
		Animation platform = Find("EndBoss1_Platform").animation;
		for (int i = 0; i < 4; i++)
		{
			boss.SendMessage("RandomAttack");
			Assert.Contains(new[] { "EndBoss1_AttackL_copy", "EndBoss1_AttackR_copy", "EndBoss1_LaserAttack_copy" }, c => boss.animation.IsPlaying(c));
		}
		boss.SendMessage("RandomAttack");
		Assert.True(boss.animation.IsPlaying("EndBoss1_Grab_copy"));
		Assert.True(platform.IsPlaying("EndBoss1_Platform1"));
		Run(1f);
		Assert.Equal(90f, SideScroll.offsetY);
		Run(1.5f);
		Assert.Equal(40f, SideScroll.offsetY);
		boss.SendMessage("TakeDamage");
		Assert.True(platform.IsPlaying("EndBoss1_Platform2"));
		Assert.Equal(8f, Bar);
		// An arm slam hurts the player within 40 of where it lands; the laser stretches to its end.
		Find("Player").transform.position = new Vector3(-220, 2, 0);
		boss.SendMessage("AttackLeft");
		Run(0.5f);
		Assert.True(Find("PlayerEnergy").transform.localScale.x < 5);
		boss.SendMessage("LaserAttack");
		Run(0.1f);
		Assert.Equal(Vector3.Distance(Find("Laser").transform.position, Find("LaserEnd").transform.position), Find("Laser").transform.localScale.z, 3);
		boss.SendMessage("LaserAttackOff");
		Assert.Equal(1f, Find("Laser").transform.localScale.z);
		Assert.Empty(Errors);
	}

	[Fact]
	public void BelowAQuarterOfTheBarBoss1OnlyPlaysItsFullAttackAndTheNextShotKills()
	{
		OnThePhone();
		Load("Level1-10");
		Find("Player").transform.position = new Vector3(-205, 2, 0);
		Run(1f);
		Find("EndBoss1").SendMessage("TriggerCenter");
		Find("EndBossEnergy").transform.localScale = new Vector3(2.6f, 1, 1);
		Find("EndBoss1").SendMessage("RandomAttack");
		Assert.True(Find("EndBoss1").animation.IsPlaying("EndBoss1_AttackL_copy") || Find("EndBoss1").animation.IsPlaying("EndBoss1_AttackR_copy") || Find("EndBoss1").animation.IsPlaying("EndBoss1_LaserAttack_copy"));
		Shoot();
		Assert.Equal(0.6f, Bar, 3);
		Find("EndBoss1").SendMessage("RandomAttack");
		Assert.True(Find("EndBoss1").animation.IsPlaying("EndBoss1_FullAttack_copy"));
		Shoot();
		Assert.Null(Find("EndBoss1_Vulnerable"));
		Assert.Null(Find("EndBossEnergyMeter"));
		Assert.Equal(1, PlayerPrefs.GetInt("EndBossDead"));
		Assert.Empty(Errors);
	}

	[Fact]
	public void Boss2AimsItsEyeLaserAtThePlayerFiresTheHugeLaserAheadAndDropsEnergy()
	{
		Load("Level2-10");
		Run(0.1f);
		Find("EndBoss2").SendMessage("TriggerCenter");
		Assert.True(RunUntil(() => Find("EyeLaser(Clone)") != null, 4));
		Assert.True(Find("EyeLaser(Clone)").rigidbody.velocity.x > 50);
		Assert.True(RunUntil(() => Find("HugeLaser(Clone)") != null, 2));
		Assert.Equal(new Vector3(0, 0, 100), Find("HugeLaser(Clone)").rigidbody.velocity);
		Assert.True(RunUntil(() => Find("EnergyCube(Clone)") != null, 1));
		Assert.NotNull(Find("TurretShot(Clone)"));
		Assert.Empty(Errors);
	}

	[Fact]
	public void EveryThirdIdleBoss3PicksClawsOrALaserAndItsThrowPicksUpJunkAndDropsEnergy()
	{
		PlayerControl.PlayerHit = false;
		UnityEngine.Random.seed = 7;
		Load("Level3-10");
		Run(0.1f);
		GameObject mesh = Find("EndBoss3_Mesh");
		int lasers = 0, claws = 0;
		for (int i = 0; i < 50; i++)
		{
			mesh.SendMessage("Idle");
			mesh.SendMessage("Idle");
			Assert.True(mesh.animation.IsPlaying("EndBoss3_Idle_copy"));
			mesh.SendMessage("Idle");
			if (mesh.animation.IsPlaying("EndBoss3_Claws_copy")) claws++;
			else if (mesh.animation.IsPlaying("EndBoss3_LaserLeft_copy") || mesh.animation.IsPlaying("EndBoss3_LaserRight_copy")) lasers++;
		}
		Assert.Equal(50, lasers + claws);
		Assert.InRange(lasers, 10, 32);
		mesh.SendMessage("GetJunk");
		Assert.True(Find("JunkProxie0").renderer.enabled);
		mesh.SendMessage("ThrowJunk");
		Assert.False(Find("JunkProxie0").renderer.enabled);
		Assert.NotNull(Find("Junk1(Clone)"));
		Assert.NotNull(Find("EnergyCube(Clone)"));
		Run(5.1f);
		Assert.Null(Find("Junk1(Clone)"));
		// The claw on the boss's left slams for 6 within 25; the events call it the right.
		Find("Player").transform.position = new Vector3(-245, 2, 0);
		mesh.SendMessage("AttackRight");
		Run(0.1f);
		Assert.True(Find("PlayerEnergy").transform.localScale.x < 5);
		Assert.Empty(Errors);
	}
}
