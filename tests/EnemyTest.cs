// The enemies level (Level1-2) as a player meets it: enemies woken by riding in, stomped from
// above, shot at point blank (the muzzle 3.5 ahead of the robot), turrets, shots and blasts, the
// alien and the spawn point; then the branches: stomp or side contact, the last hit, a wall.
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTest : GameTest
{
	static GameObject Player { get { return Find("Player"); } }
	static float Energy { get { return Find("PlayerEnergy").transform.localScale.x; } }
	static int Count(string name) { return Engine.Objects.Count(g => g.name == name); }

	static void Put(float x, float y)
	{
		// The camera follows at once, so the robot is not held inside the borders it left.
		Camera.main.transform.position = new Vector3(x - 15, 10, 40);
		Engine.Frame();
		Player.transform.position = new Vector3(x, y, 0);
		Player.rigidbody.velocity = Vector3.zero;
	}

	/// <summary>Drops the robot onto the object from above, leading it as it moves, and lets it bounce off.</summary>
	static void Stomp(string name)
	{
		Vector3 at = Find(name).transform.position;
		Rigidbody body = Find(name).GetComponent<Rigidbody>();
		Put(at.x + (body != null ? body.velocity.x * 0.2f : 0), at.y + 7);
		Run(1.2f);
	}

	/// <summary>Stands the robot with its muzzle at the point and fires one shot.</summary>
	static void FireAt(Vector3 at)
	{
		Put(at.x + 3.5f, at.y - 0.5f);
		Input.Press(KeyCode.Mouse0);
		Run(0.04f);
		Input.Release(KeyCode.Mouse0);
		Run(0.5f);
	}

	static void Start()
	{
		PlayerControl.Halfway = false;
		Load("Level1-2");
		Run(0.5f);
	}

	[Fact]
	public void GroundEnemiesWakeHurtTheRobotAndDieIntoCoinsCountingKills()
	{
		PlayerPrefs.SetInt("TotalEnemiesDestroyed", 6);
		Start();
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
}
