// Playing Level1-2 as a player would: moving, jumping and hovering, shooting each gun, collecting,
// getting hurt and dying, the level's mechanics, the tutorial pop-up, pause and the music; then
// the rules these rest on.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTest : GameTest
{
	/// <summary>Loads Level1-2 from its start, with the robot put down at x when given.</summary>
	static void Start(float x = 0, float y = 2)
	{
		PlayerControl.PlayerHit = false;
		Load("Level1-2");
		Run(0.2f);
		if (x != 0) { Put(x, y); Run(0.1f); }
	}

	/// <summary>Waits for a dropped pickup to come down and puts the robot on it, unless it fell on the robot.</summary>
	static void Collect(string drop)
	{
		Run(1.5f);
		if (Find(drop) != null) { Vector3 at = Find(drop).transform.position; Put(at.x, at.y + 2); }
		Run(0.6f);
		Assert.Equal(0, Count(drop));
	}

	static void Ride(KeyCode key, float seconds) { Input.Press(key); Run(seconds); Input.Release(key); }

	/// <summary>Puts a finger down just inside the on-screen pad's bottom left corner.</summary>
	static void TouchPad(string pad, int finger)
	{
		Rect at = Get<GUITexture>(pad).GetScreenRect();
		Input.Touches.Add(new Touch { fingerId = finger, position = new Vector2(at.x + 5, at.y + 5), phase = TouchPhase.Began });
	}

	[Fact]
	public void RidingAndJumpingMoveTheRobotAndTheCamera()
	{
		PlayerPrefs.SetInt("CurrentSuit", 2);
		Start();
		Assert.Equal("Suit2", Find("RobotoCinematic(Clone)").transform.Find("HoverBoard").renderer.sharedMaterials[0].mainTexture.name);
		Assert.Equal(new Vector3(10, 30, 0), Find("RobotoCinematic(Clone)").transform.position);
		Camera cam = Camera.main;
		float camX = cam.transform.position.x;
		Input.Press(KeyCode.RightArrow);
		Assert.True(RunUntil(() => Robot.transform.position.x < -20, 2));
		Assert.True(cam.transform.position.x < camX - 10);
		Assert.Equal(60, SideScroll.distance);
		Input.Release(KeyCode.RightArrow);
		// Friction on the ground brings the robot to rest.
		Assert.True(RunUntil(() => Robot.rigidbody.velocity.magnitude < 0.1f, 1));
		Ride(KeyCode.Space, 0.2f);
		Assert.True(Robot.transform.position.y > 8);
		Assert.True(RunUntil(() => PlayerControl.onGround, 3));
		// Riding back, the camera stops at the level's left border and the robot at the screen's.
		Ride(KeyCode.LeftArrow, 4);
		Assert.Equal("EyesRight", PlayerControl.EyeTexture.name);
		Assert.Equal(20f, cam.transform.position.x, 0);
		Assert.InRange(Robot.transform.position.x, LevelManager.LeftBorder - 3, LevelManager.LeftBorder + 1);
		Assert.Empty(Errors);
	}

	[Fact]
	public void RidingRightWithJumpsPassesTheMechanicsToTheExit()
	{
		Start();
		// Left alone, nothing ends the level.
		Run(3f);
		Assert.Equal("Level1-2", Application.loadedLevelName);
		// A long jump over the hazards and one over the pit; the ramp boosts, the trampoline throws
		// the robot into the gravity switch, it rides the ceiling and drops onto the conveyer; a
		// jump onto the blocks, then six shots at the dozer, and on through the gate.
		Input.Press(KeyCode.RightArrow);
		Run(1.2f);
		Ride(KeyCode.Space, 0.2f);
		Run(1.76f);
		Ride(KeyCode.Space, 0.2f);
		Run(5.2f);
		Assert.Equal(-150f, Physics.gravity.y);
		Ride(KeyCode.Space, 0.12f);
		Run(1.4f);
		Input.Release(KeyCode.RightArrow);
		for (int i = 0; i < 6; i++) { Input.Press(KeyCode.Mouse0); Engine.Frame(); Input.Release(KeyCode.Mouse0); Engine.Frame(31); }
		Assert.Null(Find("Dozer"));
		Input.Press(KeyCode.RightArrow);
		Assert.True(RunUntil(() => Application.loadedLevelName == "LevelEnd", 3));
		Assert.Equal(1f, PlayerPrefs.GetFloat("GearsCollected"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("LevelGears"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level1-3"));
		Assert.Empty(Errors);
	}

	[Fact]
	public void OnTheIPhoneThePadsRideAndJump()
	{
		Application.platform = RuntimePlatform.IPhonePlayer;
		PlayerPrefs.SetInt("JoystickControls", 0);
		Start();
		TouchPad("ThumbPadR", 0);
		Run(1f);
		Assert.True(Robot.transform.position.x < -10);
		TouchPad("JumpTouchPad", 1);
		Run(0.2f);
		Assert.True(Robot.transform.position.y > 8);
		Assert.Empty(Errors);
	}

	[Fact]
	public void InTheAirThePadsSteerAsTheArrowKeysDo()
	{
		Start();
		Ride(KeyCode.Space, 0.1f);
		Ride(KeyCode.RightArrow, 0.2f);
		float keys = Robot.rigidbody.velocity.x;
		Application.platform = RuntimePlatform.IPhonePlayer;
		PlayerPrefs.SetInt("JoystickControls", 0);
		Start();
		TouchPad("JumpTouchPad", 1);
		Run(0.1f);
		Input.Touches.Clear();
		TouchPad("ThumbPadR", 0);
		Run(0.2f);
		Assert.False(PlayerControl.onGround);
		Assert.InRange(Robot.rigidbody.velocity.x, keys - 3, keys + 3);
	}

	[Fact]
	public void HoldingJumpHoversForItsTimeOnEnergy()
	{
		Start();
		Input.Press(KeyCode.Space);
		Run(1.2f);
		// 21 hover steps, each taking a five-hundredth of the meter's full width of 5.
		Assert.Equal(3.79f, Energy, 3);
		Input.Release(KeyCode.Space);
		Assert.True(RunUntil(() => PlayerControl.onGround, 3));
		LevelManager.NoEnergyDrain = true;
		Ride(KeyCode.Space, 1.2f);
		Assert.Equal(3.79f, Energy, 3);
		// The energy ball fills a twentieth of the meter back.
		Put(-52);
		Run(0.3f);
		Assert.Equal(4.04f, Energy, 3);
		Assert.Empty(Errors);
	}

	[Fact]
	public void EachGunFiresItsShotsForItsEnergy()
	{
		float[] cost = { 0.1f, 0.125f, 0.15f, 0.2f, 0.5f };
		int[] shots = { 1, 1, 3, 2, 1 };
		for (int gun = 0; gun < 5; gun++)
		{
			PlayerPrefs.SetInt("CurrentGun", gun);
			Start();
			Ride(KeyCode.Mouse0, 0.1f);
			string shot = "PlayerProjectile " + gun + "(Clone)";
			Assert.Equal(shots[gun], Count(shot));
			Assert.Equal(4f - cost[gun], Energy, 3);
			Assert.True(Find(shot).rigidbody.velocity.x < 0);
			// The shot flies on inside the borders, and dies 50 past the right one or on its timer.
			Run(0.3f);
			Assert.Equal(shots[gun], Count(shot));
			Run(5f);
			Assert.Equal(0, Count(shot));
		}
		Assert.Empty(Errors);
	}

	[Fact]
	public void AnEmptyMeterFiresBlanksNoHoverAndAHitKills()
	{
		PlayerPrefs.SetInt("CurrentGun", 0);
		Start();
		Transform meter = Find("PlayerEnergy").transform;
		meter.localScale = new Vector3(0.1f, 1, 1);
		// Facing +x, away from the pickups a shot would take.
		Ride(KeyCode.LeftArrow, 0.1f);
		Ride(KeyCode.Mouse0, 0.1f);
		Assert.Equal(0f, Energy);
		Run(0.5f);
		Ride(KeyCode.Mouse0, 0.1f);
		Assert.Equal(1, Count("PlayerProjectile 0(Clone)"));
		Input.Press(KeyCode.Space);
		Assert.False(RunUntil(() => Find("ExhaustHover").renderer.enabled, 1.5f));
		Input.Release(KeyCode.Space);
		Run(1.5f);
		meter.localScale = Vector3.zero;
		Put(-65);
		Assert.True(RunUntil(() => PlayerControl.PlayerDead, 0.5f));
		Assert.Equal(1, PlayerPrefs.GetInt("TotalAttempts"));
		Assert.True(RunUntil(() => Application.loadedLevelName == "LevelEnd", 2.5f));
		Assert.Empty(Errors);
	}

	[Fact]
	public void RidingThroughThePickupsCollectsEachKind()
	{
		Start();
		Input.Press(KeyCode.RightArrow);
		Assert.True(RunUntil(() => Robot.transform.position.x < -54, 3));
		Input.Release(KeyCode.RightArrow);
		Assert.Equal(5f, Energy);
		Assert.Equal(2f, LevelManager.EnergyCollected);
		Assert.Equal(1, PlayerControl.TotalGears);
		Assert.Equal(1f, LevelManager.LevelGears);
		Assert.Equal(3200, PlayerControl.CurrentLevelPoints);
		Run(0.5f);
		Assert.Equal(50, PlayerControl.TotalCoins);
		Assert.Equal("50", Get<TextMesh>("CoinCounter").text);
		Assert.Equal(0, Count("MegaBolt") + Count("PickUp") + Count("BonusGear") + Count("EnergyCube") + Count("PickUpGear") + Count("EnergyBall"));
		Assert.Empty(Errors);
	}

	[Fact]
	public void EachHazardHurtsAndKnocksTheRobotBack()
	{
		// Where each hazard is, what it costs, how long it may take to strike, and the knockback's
		// side (the shocking block, touched from above, and the blast just past the robot throw
		// toward -x).
		float[][] hazards = { new[] { -65f, 2, 0.5f, 0.2f, 1 }, new[] { -80f, 4, 0.25f, 2.5f, -1 }, new[] { -95f, 2, 1, 0.2f, 1 }, new[] { -105f, 2, 1, 0.2f, -1 } };
		foreach (float[] h in hazards)
		{
			Start(h[0], h[1]);
			Assert.True(RunUntil(() => PlayerControl.PlayerHit, h[3]));
			Assert.Equal(4f - h[2], Energy, 3);
			Assert.Equal(h[4], Mathf.Sign(Robot.rigidbody.velocity.x));
			Assert.True(RunUntil(() => !PlayerControl.PlayerHit, 1));
		}
		Assert.True(Find("WreckingBallMesh").animation.isPlaying);
		Assert.Empty(Errors);
	}

	[Fact]
	public void TheShieldAndTheRampLightsGuardTheRobot()
	{
		PlayerPrefs.SetInt("HasShield", 1);
		Start();
		Input.Press(KeyCode.Mouse0);
		Run(0.7f);
		Assert.True(Find("PlayerEnergyBall").renderer.enabled);
		float energy = Energy;
		Put(-65);
		Run(0.2f);
		Assert.False(PlayerControl.PlayerHit);
		Assert.InRange(Energy, energy - 0.1f, energy);
		Input.Release(KeyCode.Mouse0);
		Run(0.1f);
		Assert.False(Find("PlayerEnergyBall").renderer.enabled);
		Put(-125, 3);
		Run(0.5f);
		Assert.True(Find("RampShield").renderer.enabled);
		Assert.True(Find("SuperJumpLights").renderer.enabled);
		Put(-140, 3);
		Run(3f);
		Assert.False(Find("RampShield").renderer.enabled);
		Assert.Empty(Errors);
	}

	[Fact]
	public void FallingIntoThePitEndsTheLevel()
	{
		Start(-145);
		Input.Press(KeyCode.RightArrow);
		Assert.True(RunUntil(() => PlayerControl.PlayerDead, 3));
		Assert.False(Find("HoverBoard").renderer.enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("TotalAttempts"));
		Assert.True(RunUntil(() => Application.loadedLevelName == "LevelEnd", 2.5f));
		Assert.Empty(Errors);
	}

	[Fact]
	public void TheLevelsMechanicsMoveTheRobot()
	{
		Start(-225, 8);
		Assert.True(RunUntil(() => Robot.rigidbody.velocity.y > 40, 1));
		Assert.True(Find("TrampolineSpring").animation.isPlaying);
		Put(-212, 2.5f);
		Input.Press(KeyCode.RightArrow);
		Assert.True(RunUntil(() => PlayerControl.SuperJumpSpeedModifier == 30, 0.5f));
		Input.Release(KeyCode.RightArrow);
		Put(-310, 2.5f);
		Run(0.5f);
		Assert.True(Robot.rigidbody.velocity.x > 3);
		Put(-330, 13);
		Run(1f);
		Assert.Equal(0f, Find("FallingPlatform").rigidbody.drag);
		Assert.True(Find("FallingPlatform").transform.position.y < 5);
		// The cloud lets the robot jump up through it and then holds it.
		Put(-345);
		Ride(KeyCode.Space, 0.2f);
		Run(1.5f);
		Assert.True(PlayerControl.onGround);
		Assert.InRange(Robot.transform.position.y, 12, 13);
		Assert.Empty(Errors);
	}

	[Fact]
	public void GravityReversedTheRobotRidesTheCeilingAndJumpsDown()
	{
		Start(-238);
		Put(-240);
		Run(1.5f);
		Assert.Equal(150f, Physics.gravity.y);
		Assert.Equal(-1, PlayerControl.GravityDirection);
		Assert.InRange(Robot.transform.position.y, 37, 39);
		Ride(KeyCode.Space, 0.2f);
		Assert.True(Robot.transform.position.y < 34);
		// The second switch, met while the first holds, only opens the latch again; the third
		// turns gravity back.
		Put(-255, 38);
		Run(0.2f);
		Put(-265, 38);
		Run(0.2f);
		Assert.Equal(150f, Physics.gravity.y);
		Assert.True(PlayerControl.CanSwitchGravity);
		Put(-280, 38);
		Run(0.1f);
		Assert.Equal(-150f, Physics.gravity.y);
		Assert.Empty(Errors);
	}

	[Fact]
	public void BlocksTriggersAndTheDoorAnswerThePlayer()
	{
		Start(-355, 10);
		Assert.True(Find("Scenery") != null);
		Put(-330);
		Run(0.1f);
		Assert.Null(Find("Scenery"));
		// Jumping into the blocks from below.
		Put(-365);
		Ride(KeyCode.Space, 0.3f);
		Assert.Equal(2, Count("BlockBolt(Clone)"));
		Run(1f);
		// The power-up blocks throw out an energy cube, five bolts and a mega bolt, each
		// collected where it lands.
		int coins = PlayerControl.TotalCoins;
		Put(-373);
		Ride(KeyCode.Space, 0.3f);
		Assert.Equal(1, Count("PickUpEnergy(Clone)"));
		Collect("PickUpEnergy(Clone)");
		Assert.True(Energy > 4.5f);
		Put(-380);
		Run(0.1f);
		Ride(KeyCode.Space, 0.3f);
		Run(1.5f);
		Assert.Equal(5, Count("PickUpRigidBody(Clone)") + PlayerControl.TotalCoins - coins);
		// The bolts left lying go once their lifetime is over.
		Assert.True(RunUntil(() => Count("PickUpRigidBody(Clone)") == 0, 8));
		Put(-387);
		Run(0.1f);
		Ride(KeyCode.Space, 0.3f);
		coins = PlayerControl.TotalCoins;
		Collect("PickUpMegaRigidBody(Clone)");
		Assert.Equal(coins + 50, PlayerControl.TotalCoins);
		// The gate opens once its dozer is gone, here knocked into the pit's kill zone; riding in
		// drops the crane.
		Find("Dozer").transform.position = new Vector3(-165, 10, 0);
		Assert.True(RunUntil(() => Find("Dozer") == null, 3));
		Run(0.1f);
		Assert.True(Find("Gate").animation.IsPlaying("GateOpen"));
		Put(-435, 30);
		Run(0.1f);
		Assert.True(Find("Crane").animation.isPlaying);
		Assert.Null(Find("AnimationTrigger"));
		Assert.Empty(Errors);
	}

	[Fact]
	public void ATripleBlockFiresItsBoltsFromItsMiddleAlongTheirPaths()
	{
		Start();
		Find("BulletBlock").GetComponent<BulletBlock>().type = BulletType.Triple;
		Put(-365);
		Run(0.1f);
		Ride(KeyCode.Space, 0.3f);
		Run(0.3f);
		Vector3 at = Find("BulletBlock").transform.position;
		GameObject[] bolts = Engine.Objects.Where(o => o.name == "BlockBolt(Clone)").ToArray();
		Assert.Equal(3, bolts.Length);
		foreach (GameObject bolt in bolts)
			Assert.True(Vector3.Angle(bolt.transform.position - at, bolt.rigidbody.velocity) < 1);
	}

	[Fact]
	public void TheTutorialPopUpFreezesShowsItsPageAndResumes()
	{
		PlayerPrefs.SetInt("Tutorial", 1);
		Start();
		Input.Press(KeyCode.RightArrow);
		Assert.True(RunUntil(() => Time.timeScale == 0, 2));
		Input.Release(KeyCode.RightArrow);
		Assert.Equal(Language.Get("HOVERPLAY"), Get<TextMesh>("TutorialText0").text);
		Assert.Equal(Language.Get("HOLDDOWNJUMP"), Get<TextMesh>("TutorialText1").text);
		Assert.True(Find("TutorialScreen").renderer.enabled);
		Assert.Null(Find("PauseButton"));
		Run(0.1f);
		Click("[TutorialResume]");
		Run(0.5f);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("", Get<TextMesh>("TutorialText0").text);
		Assert.NotNull(Find("PauseButton"));
		Assert.Null(Find("TutorialPopUp"));
		Assert.Empty(Errors);
	}

	[Fact]
	public void OnTheXperiaPlayTheKeypadRidesResumesThePopUpAndPicksWeapons()
	{
		Application.platform = RuntimePlatform.Android;
		PlayerPrefs.SetInt("SonyEricssonDevice", 1);
		PlayerPrefs.SetInt("KeyPadVisible", 1);
		PlayerPrefs.SetInt("Tutorial", 1);
		PlayerPrefs.SetInt("Laser", 1);
		PlayerControl.CurrentGun = 0;
		Start();
		Assert.False(Find("ThumbStick").guiTexture.enabled);
		Input.Press(KeyCode.RightArrow);
		Assert.True(RunUntil(() => Time.timeScale == 0, 2));
		Input.Release(KeyCode.RightArrow);
		// Return resumes the pop-up (the pause button, hidden meanwhile, takes no key); then it
		// pauses, the d-pad picks the next gun owned, and Return resumes.
		Tap(KeyCode.Return);
		Run(0.5f);
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Find("TutorialPopUp"));
		Tap(KeyCode.Return);
		Assert.Equal(0f, Time.timeScale);
		Input.Press(KeyCode.RightArrow);
		Run(0.1f);
		Input.Release(KeyCode.RightArrow);
		Assert.Equal(1, PlayerControl.CurrentGun);
		Tap(KeyCode.Return);
		Run(0.5f);
		Assert.Equal(1f, Time.timeScale);
		// The keypad slid shut shows the touch pads again.
		Find("RunTimeScripts").SendMessage("XperiaPlayInputDetect", (object)0);
		Assert.True(Find("ThumbStick").guiTexture.enabled);
		Assert.Empty(Errors);
	}

	[Fact]
	public void PausePicksAWeaponResumesAndGoesToTheMap()
	{
		PlayerPrefs.SetInt("WorldMap", 1);
		PlayerPrefs.SetInt("Shotgun", 1);
		PlayerPrefs.SetFloat("MusicVolume", 0.5f);
		PlayerPrefs.SetFloat("ButtonVisible", 0.25f);
		PlayerControl.CurrentGun = 0;
		StartGame.PlayerTotalTries = 1;
		Start();
		Click("[Pause]");
		Run(0.02f);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0.1f, Camera.main.audio.volume, 3);
		Click("\"Weapon2\"");
		Assert.Equal(2, PlayerControl.CurrentGun);
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentGun"));
		Assert.Equal(0f, Get<GUITexture>("ThumbStickBG").color.a);
		Click("[Resume]");
		Run(0.3f);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0.5f, Get<GUITexture>("ThumbStickBG").color.a);
		Ride(KeyCode.Mouse0, 0.1f);
		Assert.Equal(3, Count("PlayerProjectile 2(Clone)"));
		Engine.SendToAll("OnApplicationPause", true);
		Assert.Equal(0f, Time.timeScale);
		Run(0.02f);
		PlayerControl.Halfway = true;
		Click("[Map]");
		Assert.Equal("LevelSelect_W1", Application.loadedLevelName);
		Assert.False(PlayerControl.Halfway);
		Assert.Equal(1, PlayerPrefs.GetInt("TotalAttempts"));
		Assert.Equal(2, StartGame.PlayerTotalTries);
		Assert.Empty(Errors);
	}

	[Fact]
	public void MusicStartsAtTheSavedVolumeAndPosition()
	{
		PlayerPrefs.SetFloat("MusicVolume", 0.5f);
		PlayerPrefs.SetInt("MusicStartTime", 44100 * 30);
		Start();
		AudioSource music = Camera.main.audio;
		Assert.True(music.isPlaying);
		Assert.Equal(0.5f, music.volume);
		Assert.InRange(music.timeSamples, 44100 * 30, 44100 * 31);
		Assert.Null(Camera.main.GetComponent<BlackOverlayInGame>());
		Run(1f);
		Camera.main.SendMessage("GetAudioTime");
		Assert.InRange(PlayerPrefs.GetInt("MusicStartTime"), 44100 * 31, 44100 * 32);
		Assert.Empty(Errors);
	}

	[Fact]
	public void ARestartFromTheHalfwayMarkerStartsThereAndAddsAMinute()
	{
		Start(-138);
		Assert.True(PlayerControl.Halfway);
		Assert.Equal(new Vector2(0, 0.9f), Find("HalfwayMarker").renderer.material.mainTextureOffset);
		Input.Press(KeyCode.RightArrow);
		Assert.True(RunUntil(() => Application.loadedLevelName == "LevelEnd", 5));
		Input.Release(KeyCode.RightArrow);
		// Played again as LevelEnd_PlayAgain does it, keeping the checkpoint.
		Load(LevelLoadDoor.currentLevel);
		Assert.Equal("Level1-2", Application.loadedLevelName);
		Assert.Equal(new Vector3(-140, 2, 0), Robot.transform.position);
		Assert.Equal(60f, LevelManager.levelTime);
		Run(0.2f);
		Assert.InRange(Camera.main.transform.position.x, -156f, -140f);
		Put(-451);
		Input.Press(KeyCode.RightArrow);
		Assert.True(RunUntil(() => Application.loadedLevelName == "LevelEnd", 3));
		Assert.InRange(PlayerPrefs.GetFloat("Level1-2Time"), 60f, 62f);
		Assert.Empty(Errors);
	}
}
