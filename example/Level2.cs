// The second gameplay level, the one Level1-1's exit unlocks: the robot starts at x 0 and rides
// toward -x past a camera node, a tutorial pop-up, each kind of pickup, the hazards (a sensor, a
// shocking block, a wrecking ball, an explosion that a culling trigger wakes, the ramp lights),
// the halfway marker and a pit over the kill zone, then the level's mechanics (boost ramp,
// trampoline, gravity switch under a ceiling, conveyer, falling and cloud platforms, bullet and
// power-up blocks, a door that opens when its dozer is gone, an animation trigger) to the exit door.
// Riding right, with a long jump over the hazards and one over the pit, meets each in turn.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>A dropped pickup prefab: a rigidbody holding its collectable trigger child.</summary>
	static GameObject Drop<T>(string name, string child, string path, System.Action<T, GameObject, ParticleEmitter, Renderer> set) where T : Component
	{
		GameObject body = Obj(name);
		Add<Rigidbody>(body);
		Box(body, 1, 1, 1);
		Look(body);
		Add<AudioSource>(body, a => { a.clip = Sound(name + "Drop"); a.playOnAwake = false; });
		GameObject trigger = Obj(child, body, 0, 1.1f);
		trigger.layer = PlayerOnlyLayer;
		Box(trigger, 2, 1, 2, true);
		Renderer look = Look(trigger);
		ParticleEmitter fx = Emitter("CollectFX", trigger);
		Add<T>(trigger, t => set(t, body, fx, look));
		Prefab(body, path);
		return body;
	}

	/// <summary>A block the player bumps from below or shoots: a solid box with its "VisualBox".</summary>
	static GameObject Block(string name, float x, float y)
	{
		GameObject block = Obj(name, null, x, y);
		Box(block, 4, 4, 4);
		Add<AudioSource>(block, a => a.playOnAwake = false);
		GameObject visual = Obj("VisualBox", block);
		Look(visual, 2);
		Clips(visual, "BlockHit");
		return block;
	}

	/// <summary>A trigger box with a component, as the level's zones are.</summary>
	static T Zone<T>(string name, float x, float y, float w, float h, System.Action<T> set = null) where T : Component
	{
		GameObject go = Obj(name, null, x, y);
		go.layer = PlayerOnlyLayer;
		Box(go, w, h, 10, true);
		Add<AudioSource>(go, a => { a.clip = Sound(name); a.playOnAwake = false; });
		return Add<T>(go, set);
	}

	/// <summary>A tutorial pop-up showing text set number: its trigger at x, y, and the screen it fills, parented to the camera.</summary>
	static void Tutorial(Pause pause, float x, float y, int number, string material)
	{
		GameObject screen = Obj("TutorialScreen");
		Look(screen);
		TextMesh[] texts = new TextMesh[3];
		for (int i = 0; i < 3; i++) texts[i] = Add<TextMesh>(Obj("TutorialText" + i, screen));
		GameObject[] backs = { Obj("TutorialBG", screen), Obj("TutorialBGTop", screen), Obj("TutorialBGBottom", screen) };
		foreach (GameObject b in backs) Look(b);
		Add<TutorialPopUpScreen>(screen, s =>
		{
			s.TitleText = texts[0]; s.DescriptionText1 = texts[1]; s.DescriptionText2 = texts[2];
			s.TutorialBG = backs[0]; s.TutorialBGTop = backs[1]; s.TutorialBGBottom = backs[2];
		});
		Zone<TutorialPopUp>("TutorialPopUp", x, y, 2, 30, t =>
		{
			t.TutorialNumber = number; t.PauseButton = pause.gameObject; t.TutorialScreen = screen;
			t.TutorialBG = backs[0]; t.TutorialBGTop = backs[1]; t.TutorialBGBottom = backs[2];
			t.TitleText = texts[0]; t.DescriptionText1 = texts[1]; t.DescriptionText2 = texts[2];
			t.TutorialMaterial = Mat(material); t.fadeOutTexture = Tex("Fade"); t.customResume = Style("TutorialResume"); t.customActive = Style("TutorialActive");
		});
	}

	static void Level1_2()
	{
		RunTimeScripts();
		GameObject player = Player(0, 2);
		GameObject cam = LevelCamera(player.transform.position.x, -465, 20);
		Add<BlackOverlayInGame>(cam, b => b.OverlayTexture = Tex("Black"));
		Pause pause = PauseButton(cam.GetComponent<Camera>());

		Box(Obj("Ground", null, -60, -5, 0, "Ground"), 180, 10, 20);
		Box(Obj("Ground", null, -325, -5, 0, "Ground"), 290, 10, 20);
		GameObject killZone = Obj("KillZone", null, -225, -60);
		Box(killZone, 550, 10, 20, true);
		Add<KillZone>(killZone);

		// A cut-scene robot spawned at its point, dressed in the saved suit: its HoverBoard shares the
		// robot's board material, which PlayerCinematic dresses whichever board it finds.
		GameObject cinematic = Obj("RobotoCinematic");
		Look(cinematic);
		Look(Obj("HoverBoard", cinematic)).sharedMaterials = GameObject.Find("HoverBoard").renderer.sharedMaterials;
		Add<PlayerCinematic>(cinematic, c => c.BodyTextures = player.GetComponent<PlayerControl>().BodyTextures);
		Transform cinematicPrefab = Prefab(cinematic);
		Add<PlayerSpawnPoint>(Obj("PlayerSpawnPoint", null, 10, 30), s => s.prefab = cinematicPrefab);

		Zone<CameraNode>("CameraNode", -10, 10, 2, 30, c => { c.distance = 60; c.offsetY = 15; c.offsetX = 20; });

		// The hover tutorial.
		Tutorial(pause, -20, 10, 3, "TutorialHover");

		// Pickups of each kind: a mega bolt, an energy ball, a bonus gear (points only, so not named
		// as LevelManager's counted gears) and an energy cube, each under a parent as PickUp reads it,
		// and the level's counted gear and an energy ball of their own scripts.
		GameObject collectFX = Prefab(Obj("CollectFX")).gameObject;
		GameObject gearFX = Prefab(Obj("GearUpEffect")).gameObject;
		GameObject pickups = Obj("PickUps");
		PickUpType[] kinds = { PickUpType.MegaBolt, PickUpType.EnergyBall, PickUpType.Gear, PickUpType.Energy };
		string[] names = { "MegaBolt", "PickUp", "BonusGear", "EnergyCube" };
		for (int i = 0; i < kinds.Length; i++)
		{
			GameObject go = Pickup(names[i], pickups, -30 - 4 * i, 2);
			if (kinds[i] == PickUpType.Gear) Add<Rotate>(go, r => r.Direction = Vector3.up);
			PickUpType kind = kinds[i];
			Add<PickUp>(go, p => { p.type = kind; p.collectFX = collectFX; p.GearUpEffect = gearFX; });
		}
		Add<PickUp_Gear>(Pickup("PickUpGear", null, -48, 2), g => g.points = 500);
		GameObject energy = Pickup("EnergyBall", null, -52, 2);
		ParticleEmitter energyFX = Emitter("CollectFX", energy);
		Add<PickUp_Energy>(energy, p => { p.CollectFXEmitter = energyFX; p.points = 50; });

		// Hazards: a sensor, a block that shocks in turns, a wrecking ball, an explosion woken by
		// a culling trigger, and the ramp lights that shield the robot.
		Zone<DetectPlayer>("DetectPlayer", -65, 2, 3, 4);
		GameObject shock = Obj("ShockingObject", null, -80, 1);
		Box(shock, 4, 2, 10);
		Add<AudioSource>(shock, a => { a.clip = Sound("Shock"); a.loop = true; a.playOnAwake = false; });
		Look(Obj("Zapper1", shock)); Look(Obj("Zapper2", shock));
		Add<ShockingObject>(shock);
		GameObject ball = Obj("WreckingBallMesh");
		Clips(ball, "Swing");
		Zone<WreckingBall>("WreckingBall", -95, 2, 3, 4, w => w.AnimatedObject = ball);
		CullingTriggerNoExit culled = Zone<CullingTriggerNoExit>("CullingTriggerNoExit", -105, 5, 6, 10);
		Blast(culled.gameObject, 2, -3);
		Look(Zone<SuperJumpLights>("SuperJumpLights", -125, 3, 10, 6).gameObject).sharedMaterial.SetColor("_TintColor", new Color(0.3f, 0.6f, 1f));

		// The checkpoint, then the pit over the kill zone (x -150 to -180).
		Halfway(-140);

		// Mechanics past the pit: the ramp's boost, then the trampoline throws the robot into the
		// gravity switch. Under the ceiling the second zone only opens the latch again (GravityReverse),
		// so the third one turns gravity back before the ceiling ends.
		GameObject ramp = Obj("BoostRamp", null, -210, 0.25f);
		GameObject boost = Obj("SuperJump", ramp);
		Box(boost, 8, 0.5f, 10);
		Add<AudioSource>(boost, a => { a.clip = Sound("Boost"); a.playOnAwake = false; });
		Add<SuperJump>(boost, s => s.SuperJumpModifier = 30);
		GameObject pad = Obj("Trampoline", null, -225, 0.25f);
		Box(pad, 4, 0.5f, 10);
		Add<AudioSource>(pad, a => { a.clip = Sound("Boing"); a.playOnAwake = false; });
		GameObject spring = Obj("TrampolineSpring", pad);
		Clips(spring, "Bounce");
		Add<Trampoline>(pad, t => { t.AnimatedObject = spring; t.TrampolineAmount = 400; });
		Zone<GravityReverse>("GravityUp", -240, 20, 2, 40);
		Box(Obj("Ceiling", null, -262.5f, 45), 55, 10, 20);
		Zone<GravityReverse>("GravityLatch", -255, 20, 2, 40, g => g.Up = false);
		Zone<GravityReverse>("GravityDown", -280, 20, 2, 40, g => g.Up = false);
		GameObject belt = Obj("Conveyer", null, -310, 0.25f);
		Box(belt, 10, 0.5f, 10);
		Add<Conveyer>(belt);
		GameObject falling = Obj("FallingPlatform", null, -330, 10);
		Box(falling, 8, 1, 10);
		Add<Rigidbody>(falling, r => { r.drag = 10000; r.mass = 20; });
		Add<FallingPlatform>(falling);
		GameObject cloud = Obj("CloudPlatform", null, -345, 10);
		Box(cloud, 8, 1, 10);
		Add<CloudPlatform>(cloud);
		GameObject scenery = Add<CullingTrigger>(Obj("CullingTrigger", null, -355, 10)).gameObject;
		Box(scenery, 20, 20, 10, true);
		Look(Obj("Scenery", scenery));
		GameObject bullet = Obj("BlockBolt");
		Add<Rigidbody>(bullet, r => r.useGravity = false);
		Box(bullet, 1, 1, 1);
		Transform bulletPrefab = Prefab(bullet);
		GameObject bulletBlock = Block("BulletBlock", -365, 8);
		Add<BulletBlock>(bulletBlock, b => { b.Projectile = bulletPrefab; b.type = BulletType.Double; b.VisualObject = bulletBlock.transform.Find("VisualBox"); b.HitSound = Sound("BlockHit"); });
		Drop<PickUp_EnergyCube>("PickUpEnergy", "EnergyCube", "Objects/EnergyCube", (c, body, fx, look) => { c.parentObject = body; c.CollectFXEmitter = fx; c.CubeRenderer = look; c.points = 100; });
		Drop<PickUp_Coin>("PickUpMegaRigidBody", "CoinMega", "Objects/CoinMega", (c, body, fx, look) => { c.parentObject = body; c.CollectFXEmitter = fx; c.CoinRenderer = look; c.points = 2000; c.amount = 50; c.lifetimeAmount = 4; });
		// The multi-bolt block hands out the dozer's "Objects/Coin".
		PowerUpType[] powers = { PowerUpType.Energy, PowerUpType.MultiBolt, PowerUpType.MegaBolt };
		for (int i = 0; i < powers.Length; i++)
		{
			PowerUpType power = powers[i];
			Add<PowerUpBlock>(Block("PowerUpBlock" + power, -373 - 7 * i, 8), p => { p.type = power; p.HitSound = Sound("BlockHit"); p.OffMap = Tex("BlockOff"); });
		}
		// The dozer's wake trigger (60 wide) stays clear of the exit door.
		GameObject dozer = Dozer(-420, 0);
		GameObject gate = Obj("Gate", null, -430, 5);
		Look(gate);
		Add<AudioSource>(gate, a => { a.clip = Sound("GateOpen"); a.playOnAwake = false; });
		Add<DoorTrigger>(gate, d => { d.Enemies = new[] { dozer }; d.DoorAnimation = Clips(gate, "GateOpen")["GateOpen"].clip; });
		GameObject crane = Obj("Crane", null, -435, 40);
		Clips(crane, "CraneDrop");
		Add<AudioSource>(crane, a => { a.clip = Sound("Crane"); a.playOnAwake = false; });
		Zone<AnimationTrigger>("AnimationTrigger", -435, 30, 4, 10, t => t.AnimatedObject = crane);

		ExitDoor(-455, 0, "LevelEnd", "Level1-3");
	}
}
