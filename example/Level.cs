// The first gameplay level: the robot starts at x 0 and rides toward -x (the right arrow, as the
// camera looks down -z) past bolts, an energy ball and three gears, over a dozer woken by its
// trigger, past the halfway marker to the exit door, which loads LevelEnd.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The level's settings object: LevelManager and DevicePrefs.</summary>
	public static GameObject RunTimeScripts()
	{
		GameObject settings = Obj("RunTimeScripts");
		Add<LevelManager>(settings);
		Add<DevicePrefs>(settings, d => d.GameplayLevel = true);
		return settings;
	}

	/// <summary>The main camera looking down -z at the player, following it between the borders (camera x from right to left).</summary>
	public static GameObject LevelCamera(float playerX, int right, int left)
	{
		GameObject cam = MainCamera(playerX - 15, 10, 40, true);
		cam.transform.rotation = Quaternion.Euler(0, 180, 0);
		Add<SideScroll>(cam, s => { s.startY = 10; s.bufferY = 5; s.startDistance = 40; s.RightBorder = right; s.LeftBorder = left; });
		Add<NoiseMovement>(Obj("NoiseNode"));
		return cam;
	}

	/// <summary>The in-game pause button, drawn in the top-right corner.</summary>
	public static Pause PauseButton(Camera cam)
	{
		GameObject go = Obj("PauseButton");
		Look(go);
		Add<AudioSource>(go, a => { a.clip = Sound("Click", 0.2f); a.playOnAwake = false; });
		return Add<Pause>(go, p =>
		{
			p.GUIcamera = cam; p.btnTexture = Tex("Pause"); p.fadeOutTexture = Tex("Fade"); p.Indicator = Tex("Indicator");
			p.OnWeapon0 = Tex("Weapon0"); p.OnWeapon1 = Tex("Weapon1"); p.OffWeapon1 = Tex("Weapon1Off"); p.OnWeapon2 = Tex("Weapon2");
			p.OffWeapon2 = Tex("Weapon2Off"); p.OnWeapon3 = Tex("Weapon3"); p.OffWeapon3 = Tex("Weapon3Off"); p.OnWeapon4 = Tex("Weapon4"); p.OffWeapon4 = Tex("Weapon4Off");
			p.customPause = Style("Pause"); p.customRestart = Style("Restart"); p.customResume = Style("Resume"); p.customMap = Style("Map");
			p.customWeapon = Style("Weapon"); p.PauseActive = Style("PauseActive"); p.MapActive = Style("MapActive");
		});
	}

	/// <summary>A pickup trigger tagged PickUp; LevelManager counts it by its name.</summary>
	static GameObject Pickup(string name, GameObject parent, float x, float y, float h = 3)
	{
		GameObject go = Obj(name, parent, x, y, 0, "PickUp");
		go.layer = PlayerOnlyLayer;
		Look(go);
		Box(go, 3, h, 4, true);
		return go;
	}

	/// <summary>The exit door "EndLevel": its child trigger opens it, walking in saves the time and loads LevelToLoad.</summary>
	public static LevelLoadDoor ExitDoor(float x, float y, string levelToLoad, string levelToUnlock)
	{
		GameObject door = Obj("EndLevel", null, x, y + 4);
		door.layer = PlayerOnlyLayer;
		Box(door, 4, 8, 10, true);
		Add<AudioSource>(door, a => { a.clip = Sound("DoorOpen"); a.playOnAwake = false; });
		GameObject mesh = Obj("DoorMesh", door);
		Look(mesh);
		Clips(mesh, "DoorOpen", "DoorClose");
		GameObject lockMesh = Obj("LockMesh", door);
		Look(lockMesh);
		Clips(lockMesh, "LockOpen");
		GameObject approach = Obj("LevelLoadDoorTrigger", door);
		approach.layer = PlayerOnlyLayer;
		Box(approach, 30, 10, 10, true);
		Add<LevelLoadDoorTrigger>(approach);
		return Add<LevelLoadDoor>(door, d => { d.LevelToLoad = levelToLoad; d.LevelToUnlock = levelToUnlock; d.DoorMesh = mesh; d.LockMesh = lockMesh; });
	}

	/// <summary>A dozer asleep on the ground until the player enters its trigger; it drops an "Objects/Coin".</summary>
	public static GameObject Dozer(float x, float y)
	{
		Drop<PickUp_Coin>("PickUpRigidBody", "Coin", "Objects/Coin", (c, coin, fx, look) =>
		{
			coin.layer = CoinLayer;
			c.parentObject = coin; c.CollectFXEmitter = fx; c.CoinRenderer = look; c.points = 50; c.amount = 1; c.lifetimeAmount = 4;
		});

		GameObject enemy = Obj("Dozer", null, x, y + 2.5f, 0, "Enemy");
		Add<Rigidbody>(enemy);
		Box(enemy, 5, 5, 4);
		Add<AudioSource>(enemy, a => a.playOnAwake = false);
		Emitter("EnemyHitSplash", enemy);
		GameObject mesh = Obj("DozerMesh", enemy);
		Clips(mesh, "Walk", "Hit", "Stomp");
		GameObject alarm = Obj("Alarm", enemy, 0, 3);
		Look(alarm);
		Add<AudioSource>(alarm, a => { a.clip = Sound("Alarm"); a.playOnAwake = false; });
		// The trigger reaches from just above the ground, so only what rides in wakes the dozer.
		GameObject wake = Obj("EnemyAI_Trigger", enemy, 0, 2);
		wake.layer = PlayerOnlyLayer;
		Box(wake, 60, 8, 10, true);
		Add<EnemyAI_Trigger>(wake);
		Add<EnemyAI_Dozer>(enemy, d =>
		{
			d.EnemyObject = mesh; d.EnemyRenderer = Look(mesh, 4); d.AlarmObject = alarm.renderer;
			d.EyeTextures = new Texture[] { Tex("DozerEyes"), Tex("DozerEyesClosed") };
			d.HitSound = Sound("DozerHit"); d.IdleSound = Sound("DozerIdle"); d.ChargeSound = Sound("DozerCharge");
			d.SparkFX = Piece("DozerSpark"); d.DeathFX = Prefab(Obj("DozerDeathFX")); d.DeathObject = new[] { Piece("DozerPart") };
		});
		return enemy;
	}

	/// <summary>The checkpoint at x: a trigger with its flag and scrolling look, and the start point a restart puts the robot on.</summary>
	static void Halfway(float x)
	{
		GameObject halfway = Obj("HalfwayMarker", null, x, 5);
		halfway.layer = PlayerOnlyLayer;
		Box(halfway, 4, 10, 10, true);
		Look(halfway);
		Add<AudioSource>(halfway, a => { a.clip = Sound("Checkpoint"); a.playOnAwake = false; });
		Clips(halfway, "HalfwayFlag");
		Add<ScrollUVs>(halfway);
		GameObject start = Obj("StartPoint", halfway, 0, -3);
		Add<HalfwayMarker>(halfway, h => h.StartPoint = start.transform);
	}

	static void Level1_1()
	{
		// LevelManager wakes before the player, so a halfway restart's penalty outlasts its reset.
		RunTimeScripts();
		GameObject player = Player(0, 2);
		GameObject cam = LevelCamera(player.transform.position.x, -220, 20);
		PauseButton(cam.GetComponent<Camera>());

		Box(Obj("Ground", null, -80, -5, 0, "Ground"), 300, 10, 20);
		GameObject killZone = Obj("KillZone", null, -80, -60);
		Box(killZone, 400, 10, 20, true);
		Add<KillZone>(killZone);

		// Bolts (under a parent, as PickUp reads it), an energy ball, and the gears; the second
		// gear floats high above the dozer, in reach of a jump from past the first.
		GameObject collectFX = Prefab(Obj("CollectFX")).gameObject;
		GameObject gearFX = Prefab(Obj("GearUpEffect")).gameObject;
		GameObject bolts = Obj("Bolts");
		for (int i = 0; i < 3; i++)
			Add<PickUp>(Pickup("Bolt", bolts, -15 - 5 * i, 2), p => { p.type = PickUpType.SingleBolt; p.collectFX = collectFX; p.GearUpEffect = gearFX; });
		GameObject energy = Pickup("EnergyBall", null, -40, 2);
		ParticleEmitter energyFX = Emitter("CollectFX", energy);
		Add<PickUp_Energy>(energy, p => { p.CollectFXEmitter = energyFX; p.points = 50; });
		foreach (Vector2 at in new[] { new Vector2(-55, 2), new Vector2(-100, 40), new Vector2(-130, 2) })
		{
			GameObject gear = Pickup("PickUpGear", null, at.x, at.y, at.y > 2 ? 10 : 3);
			Add<Rotate>(gear, r => r.Direction = Vector3.up);
			Add<PickUp_Gear>(gear, g => g.points = 500);
		}
		Dozer(-95, 0);

		Halfway(-150);

		ExitDoor(-190, 0, "LevelEnd", "Level1-2");
		// The thumbstick's backdrop follows the saved joystick-or-buttons choice and visibility.
		Add<PositionGUI>(GameObject.Find("ThumbStickBG"), g => { g.UsePlayerPrefs = true; g.smallScreenPercentageX = 2; g.smallScreenPercentageY = 4; });
		LevelEffects(player, cam);
	}
}
