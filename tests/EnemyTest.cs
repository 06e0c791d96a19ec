// The enemies level (Level1-3) as a player meets it: enemies woken by riding in, stomped from
// above, shot from a step away (the shot lands on its first physics step), turrets, shots and
// blasts, the alien and the spawn point; then the branches: stomp or side contact (under reversed
// gravity too), the last hit, a hit officer that is no shooter, a wall in a turret's way.
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTest : GameTest
{
	/// <summary>Drops the robot onto the object from above, leading it as it moves, and lets it bounce off.</summary>
	static void Stomp(string name)
	{
		Vector3 at = Find(name).transform.position;
		Rigidbody body = Find(name).GetComponent<Rigidbody>();
		Put(at.x + (body != null ? body.velocity.x * 0.2f : 0), at.y + 7);
		Run(0.5f);
	}

	/// <summary>Stands the robot with its muzzle a shot's step from the object's +x side, level with it, and fires once.</summary>
	internal static void FireAt(GameObject target)
	{
		Bounds b = target.collider.bounds;
		Put(b.max.x + 4.5f, b.center.y - 0.5f);
		Robot.transform.position += new Vector3(b.max.x + 1, b.center.y, 0) - Find("ProjectileTarget").transform.position;
		Input.Press(KeyCode.Mouse0);
		Run(0.04f);
		Input.Release(KeyCode.Mouse0);
		Run(0.5f);
	}

	static void Start()
	{
		Random.seed = 3;
		Load("Level1-3");
		Run(0.5f);
	}

	[Fact]
	public void GroundEnemiesWakeHurtTheRobotAndDieIntoCoinsCountingKills()
	{
		PlayerPrefs.SetInt("TotalEnemiesDestroyed", 6);
		Start();
		// Keyboard controls as loaded; the achievements then go to the iPhone's service.
		Application.platform = RuntimePlatform.IPhonePlayer;
		OpenFeint.Unlocked.Clear();
		// Riding into the dozer's trigger wakes it; it backs off, then charges into the robot.
		Put(-15, 2);
		float energy = Energy;
		Run(3);
		Assert.True(Energy < energy);
		foreach (string name in new[] { "Dozer", "Walker", "Jumper", "Officer", "Welder" })
			for (int i = 0; i < 3 && Find(name) != null; i++) Stomp(name);
		Assert.Equal(5f, LevelManager.EnemiesKilled);
		Assert.Equal(10, PlayerPrefs.GetInt("TotalEnemiesDestroyed"));
		Assert.Equal(new[] { "1008082" }, OpenFeint.Unlocked);
		Assert.Equal(2, Count("WelderPart(Clone)"));
		Assert.True(Count("PickUpRigidBody(Clone)") + PlayerControl.TotalCoins >= 1);
		Assert.Empty(Errors);
	}

	[Fact]
	public void StompingHurtsTheEnemyButItsSideHurtsTheRobot()
	{
		Start();
		float energy = Energy;
		Put(-274, 2);
		Run(1.5f);
		Assert.True(PlayerControl.PlayerHit);
		Assert.True(Energy < energy);
		Assert.False(Find("Welder").transform.Find("EnemyHitSplash").particleEmitter.emit);
		Run(1.5f);
		energy = Energy;
		Stomp("Welder");
		Assert.Equal(energy, Energy);
		Assert.True(Find("Welder").transform.Find("EnemyHitSplash").particleEmitter.emit);
		Assert.True(Robot.rigidbody.velocity.y > 0);
		// Riding into the walker's side does not stomp it.
		Put(-88, 10);
		Input.Press(KeyCode.RightArrow);
		Run(0.6f);
		Input.Release(KeyCode.RightArrow);
		Assert.NotNull(Find("Walker"));
		Assert.False(Find("WalkerMesh").animation.IsPlaying("Stomp"));
		// Under reversed gravity a turret's side still hurts the robot.
		Put(-327.8f, 2);
		Physics.gravity = new Vector3(0, 150, 0);
		PlayerControl.GravityDirection = -1;
		PlayerControl.PlayerHit = false;
		Robot.rigidbody.velocity = new Vector3(-30, 0, 0);
		Run(0.1f);
		Assert.True(PlayerControl.PlayerHit);
		Assert.False(Find("Turret").transform.Find("EnemyHitSplash").particleEmitter.emit);
	}

	[Fact]
	public void TheLastHitKillsOnceAndAShotCanDealIt()
	{
		Start();
		Stomp("Officer");
		Assert.NotNull(Find("Officer"));
		FireAt(Find("Officer"));
		Assert.Null(Find("Officer"));
		Assert.Equal(1f, LevelManager.EnemiesKilled);
		Assert.Equal(2, Count("OfficerPart(Clone)"));
		Assert.Empty(Errors);
	}

	[Fact]
	public void AnOfficerThatIsNoShooterHoldsFireAfterAHit()
	{
		Start();
		Find("Officer").GetComponent<EnemyAI_Officer>().Shooter = false;
		Stomp("Officer");
		Put(-150, 2);
		Run(1.5f);
		Assert.NotNull(Find("Officer"));
		Assert.Equal(0, Count("BlastShot(Clone)"));
	}

	[Fact]
	public void ARampBoostsAnOfficerWalkingItsWay()
	{
		Start();
		Put(-245, 2);
		Run(1);
		Assert.True(Find("Officer").rigidbody.velocity.x > 20);
	}

	[Fact]
	public void TurretsAimOrSpinAndShootAndTwoStompsDestroyOne()
	{
		Start();
		float energy = Energy;
		Put(-318, 2);
		Run(0.1f);
		Assert.Equal(7.5f, Find("Turret_Laser").transform.localScale.z, 1);
		Run(0.5f);
		Assert.True(Energy < energy);
		Stomp("Turret");
		Assert.NotNull(Find("TurretBase"));
		Stomp("Turret");
		Assert.Null(Find("TurretBase"));
		Assert.Equal(1f, LevelManager.EnemiesKilled);
		Run(0.6f);
		Assert.True(Count("PickUpRigidBody(Clone)") + PlayerControl.TotalCoins >= 3);
		// The spinner wakes firing and fires again each 101 steps, turning 50 degrees a second.
		Put(-366, 2);
		Run(2.2f);
		Assert.True(Count("SpinShot(Clone)") + Count("SpinShotSpark(Clone)") > 0);
		Assert.InRange(Find("SpinTurret").transform.eulerAngles.z, 245f, 255f);
		Assert.Empty(Errors);
	}

	[Fact]
	public void AWallStopsTheTurretsLaserAndShot()
	{
		Start();
		float energy = Energy;
		Put(-349, 2);
		Run(1);
		Assert.Equal(12f, Find("Turret_Laser").transform.localScale.z, 1);
		Assert.Equal(energy, Energy);
		Assert.True(Count("TurretShotSpark(Clone)") > 0);
		Assert.Equal(0, Count("TurretShot(Clone)"));
	}

	[Fact]
	public void EnemyShotsHitBombsBlowUpAndTheCameraShakes()
	{
		Start();
		float energy = Energy;
		Put(-245, 2);
		Run(3.5f);
		Assert.True(Energy < energy);
		Assert.Equal(1, Count("BlastShotBlast(Clone)"));
		Assert.NotEqual(Vector3.zero, Find("NoiseNode").transform.position);
		Put(-510, 2);
		Run(6.5f);
		Assert.Equal(1, Count("Explosion(Clone)"));
		Assert.True(Count("BlastDebris(Clone)") > 0);
		Assert.Empty(Errors);
	}

	[Fact]
	public void TheAlienWakesFiresAndFallsToFourShotsOnItsEye()
	{
		Start();
		Put(-455, 2);
		Run(1.5f);
		Assert.True(Get<Animation>("Alien").IsPlaying("AlienFlight"));
		Assert.True(Get<AudioSource>("Alien").oneShots > 1);
		// Its eye fires every 201 steps, the first 4 seconds after waking.
		float energy = Energy;
		Run(3);
		Assert.True(Energy < energy);
		Run(0.6f);
		for (int i = 0; i < 3; i++) FireAt(Find("AlienEye"));
		Assert.NotNull(Find("Alien"));
		FireAt(Find("AlienEye"));
		Assert.Null(Find("Alien"));
		Assert.Equal(1f, LevelManager.EnemiesKilled);
		Assert.Equal(3f, Engine.Objects.First(g => g.name == "AlienPart(Clone)").transform.localScale.x);
		Assert.Empty(Errors);
	}

	[Fact]
	public void ASpawnPointSpawnsItsEnemyOnce()
	{
		Start();
		Put(-415, 2);
		Run(0.5f);
		Assert.Null(Find("EnemySpawnPoint"));
		Put(-415, 2);
		Run(0.5f);
		Assert.Equal(1, Count("SpawnedJumper(Clone)"));
	}
}
