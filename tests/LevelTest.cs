// Playing Level1-1 as a player would: ride toward the exit, jump for the high gear, collect, and
// walk into the door; and the same ride on the iPhone's thumbstick.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTest : GameTest
{
	static float PlayerX { get { return Find("Player").transform.position.x; } }

	[Fact]
	public void RidingToTheExitCollectsEverythingSavesTheTimeAndLoadsLevelEnd()
	{
		Load("Level1-1");
		Assert.Equal(3f, LevelManager.LevelGears);
		Assert.Equal(1f, LevelManager.LevelEnergy);
		Run(0.5f);
		// The camera looks down -z, so the right arrow rides toward -x, where the exit is.
		Input.Press(KeyCode.RightArrow);
		Assert.True(RunUntil(() => PlayerX < -60, 3));
		Assert.Equal(3, PlayerControl.TotalCoins);
		Assert.Equal(1, PlayerControl.TotalGears);
		Input.Press(KeyCode.Space);
		Run(0.3f);
		Assert.True(Find("Player").transform.position.y > 20);
		Input.Release(KeyCode.Space);
		Assert.True(RunUntil(() => PlayerControl.onGround, 3));
		Assert.Equal(2, PlayerControl.TotalGears);
		Assert.True(RunUntil(() => Application.loadedLevelName == "LevelEnd", 5));

		Assert.Empty(Errors);
		Assert.True(PlayerControl.ExitOpen);
		Assert.Equal(3f, PlayerPrefs.GetFloat("GearsCollected"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("EnergyCollected"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level1-2"));
		Assert.Equal(3, PlayerPrefs.GetInt("PlayerCoins"));
		float time = PlayerPrefs.GetFloat("Level1-1Time");
		Assert.InRange(time, 4f, 8f);
		Assert.Equal(time * 100, PlayerPrefs.GetFloat("levelTime"), 2);
	}

	[Fact]
	public void PlayerShotsPassThePickupsAndTheExitDoor()
	{
		Load("Level1-1");
		Run(0.5f);
		Input.Press(KeyCode.Mouse0);
		Run(0.1f);
		Input.Release(KeyCode.Mouse0);
		Run(1f);
		Assert.NotNull(Find("EnergyBall"));
		Assert.Equal(0, PlayerControl.TotalGears);
		Find("Player").transform.position = new Vector3(-170, 2, 0);
		Run(1f);
		Input.Press(KeyCode.Mouse0);
		Run(0.1f);
		Input.Release(KeyCode.Mouse0);
		Run(1f);
		Assert.Equal("Level1-1", Application.loadedLevelName);
		Assert.Empty(Errors);
	}

	[Fact]
	public void ADroppedCoinIsTakenByTheRobotAloneAndNotInItsFirstHalfSecond()
	{
		Load("Level1-1");
		Run(1f);
		int coins = PlayerControl.TotalCoins;
		Vector3 at = Find("Player").transform.position;
		// A spark falls on a coin away from the robot and takes nothing.
		UnityEngine.Object.Instantiate(Resources.Load("Objects/Coin"), new Vector3(at.x - 30, 0.5f, 0), Quaternion.identity);
		UnityEngine.Object.Instantiate(Resources.Load("FX/SparkRB"), new Vector3(at.x - 30, 4, 0), Quaternion.identity);
		UnityEngine.Object.Instantiate(Resources.Load("Objects/Coin"), new Vector3(at.x - 2, 0.5f, 0), Quaternion.identity);
		Run(0.4f);
		Assert.Equal(coins, PlayerControl.TotalCoins);
		Assert.Equal(2, Count("PickUpRigidBody(Clone)"));
		Run(0.3f);
		Assert.Equal(1, Count("PickUpRigidBody(Clone)"));
		Assert.Equal(coins, PlayerControl.TotalCoins);
		// The first coin counts once the coin holder has slid in.
		Run(0.6f);
		Assert.Equal(coins + 1, PlayerControl.TotalCoins);
	}

	[Fact]
	public void OnTheIPhoneTheThumbStickRidesTowardTheExit()
	{
		Application.platform = RuntimePlatform.IPhonePlayer;
		PlayerPrefs.SetInt("JoystickControls", 1);
		PlayerPrefs.SetFloat("ButtonVisible", 0.5f);
		Load("Level1-1");
		Run(0.5f);
		Assert.Equal(1f, Get<GUITexture>("ThumbStickBG").color.a);
		Rect pad = Get<GUITexture>("ThumbStick").GetScreenRect();
		Input.Touches.Add(new Touch { fingerId = 0, position = new Vector2(pad.x + pad.width - 5, pad.y + pad.height / 2), phase = TouchPhase.Began });
		Run(1f);
		Assert.True(Get<Joystick>("ThumbStick").position.x > 0.8f);
		Assert.True(PlayerX < -20);
		Assert.True(Find("Player").rigidbody.velocity.x < 0);
		Assert.Empty(Errors);
	}
}
