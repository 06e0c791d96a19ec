// The three boss levels, the last of each world (Level1-10, Level2-10, Level3-10): the robot rides
// off a ledge and toward -x into an EndBossTrigger whose Command wakes the boss; the gate closes
// behind it, the camera borders narrow, and the boss's clips send its attack steps as events until
// five shots at its weak spot empty its energy bar. The narrowed borders hold the robot, which stays
// on screen, away from the gate and from the exit door past the arena, until the boss's death puts
// the level's borders back.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>A clip of the given length and wrap on the object's Animation, with its events (time, function).</summary>
	static Animation Clip(GameObject go, string name, float length, WrapMode wrap, params (float, string)[] events)
	{
		Animation a = Clips(go, name);
		a[name].clip.length = length;
		a[name].wrapMode = wrap;
		foreach ((float time, string function) in events) Event(a, name, time, function);
		return a;
	}

	/// <summary>The level around a boss: player on the ledge, settings, camera between the borders, pause, ground, kill zone
	/// and the exit door past the arena; returns the camera.</summary>
	static GameObject BossArena(float playerX, int right, int left, string levelToUnlock)
	{
		Player(playerX, 14);
		RunTimeScripts();
		GameObject cam = LevelCamera(playerX, right, left);
		PauseButton(cam.GetComponent<Camera>());
		Box(Obj("Ground", null, -150, -5, 0, "Ground"), 440, 10, 20);
		GameObject killZone = Obj("KillZone", null, -150, -60);
		Box(killZone, 500, 10, 20, true);
		Add<KillZone>(killZone);
		ExitDoor(-350, 0, "LevelEnd", levelToUnlock);
		return cam;
	}

	/// <summary>The trigger that sends Command to the boss when the player rides in.</summary>
	static void BossTrigger(GameObject boss, string command, float x)
	{
		GameObject go = Obj("EndBossTrigger", null, x, 5);
		go.layer = PlayerOnlyLayer;
		Box(go, 4, 10, 10, true);
		Add<EndBossTrigger>(go, t => { t.EndBoss = boss; t.Command = command; });
	}

	/// <summary>The gate that closes behind the player: a wall under the end of the ledge (top at y 12) that the robot
	/// starts on and rides off into the arena, beyond where the fight's borders let the robot go, on a 16:9 screen too.
	/// From the ledge its shots fly over the boss's weak spot; a shot bounced back out of the arena passes both.</summary>
	static GameObject Gate(float x)
	{
		GameObject ledge = Obj("Ledge", null, x + 32, 6);
		ledge.layer = PlayerOnlyLayer;
		Box(ledge, 60, 12, 20);
		GameObject go = Obj("IntroDoor", null, x, 6);
		go.layer = PlayerOnlyLayer;
		Box(go, 4, 12, 20);
		Look(go);
		Clips(go, "GateClose1");
		return go;
	}

	/// <summary>The boss's energy meter "EndBossEnergyMeter"; its bar "EndBossEnergy" is 10 wide.</summary>
	static GameObject BossMeter(out GameObject energy)
	{
		GameObject meter = Obj("EndBossEnergyMeter", null, 0, 130);
		Clips(meter, "SquashHit_Unit1");
		energy = Obj("EndBossEnergy", meter);
		energy.transform.localScale = new Vector3(10, 1, 1);
		Look(energy);
		return meter;
	}

	/// <summary>The weak spot: a solid box that player shots hit, under the boss.</summary>
	static GameObject Weakspot(string name, GameObject boss, float x, float y, GameObject energy, bool endBoss3)
	{
		GameObject go = Obj(name, boss, x, y);
		Look(go);
		Box(go, 10, 10, 10);
		GameObject splash = Emitter("HitSplash", endBoss3 ? go : null).gameObject;
		Look(splash);
		Transform hitSplash = endBoss3 ? splash.transform : Prefab(splash);
		Add<EndBossVulnerable>(go, v => { v.HitSplash = hitSplash; v.Energy = energy; v.RootObject = boss; v.EndBoss3 = endBoss3; });
		return go;
	}

	/// <summary>An energy cube pickup prefab: a falling box with the trigger the player collects.</summary>
	static Transform EnergyCube()
	{
		return Drop<PickUp_EnergyCube>("EnergyCube", "EnergyCubeTrigger", null, (p, cube, fx, look) => { p.parentObject = cube; p.CollectFXEmitter = fx; p.CubeRenderer = look; p.points = 50; }).transform;
	}

	/// <summary>A boss turret under its holder "TurretHolder", firing BossShoot from its clip while the boss runs it.</summary>
	static GameObject BossTurret(GameObject boss, float x, float y, Transform cube)
	{
		GameObject holder = Obj("TurretHolder", boss, x, y);
		Clips(holder, "SquashHit_Unit1");
		GameObject turret = Obj("Turret", holder, 0, 0, 0, "Enemy");
		Box(turret, 3, 3, 3);
		Add<AudioSource>(turret, a => a.playOnAwake = false);
		Obj("Turret_Laser", turret);
		Emitter("EnemyHitSplash", turret);
		Clips(Obj("TurretMesh", turret), "SquashHit_Unit1");
		Clip(turret, "TurretFire", 2, WrapMode.Loop, (1f, "BossShoot"));
		Add<Turret>(turret, t =>
		{
			t.Boss = true; t.Root = holder; t.Projectile = Shot("TurretShot"); t.SparkFX = Piece("TurretSpark", null, true);
			t.DeathFX = Prefab(Obj("TurretDeathFX")); t.DeathObject = new[] { Piece("TurretPart") }; t.PickUp = cube; t.HitSound = Sound("TurretHit");
		});
		return turret;
	}

	static void Level1_10()
	{
		BossArena(-140, -340, 20, "Level2-1");
		GameObject gate = Gate(-150);
		GameObject meter = BossMeter(out GameObject energy);

		// The boss holds its own clips: the intro breaks the I-beam and starts the music; each
		// attack, the hit and the platform's lift end by asking for the next attack.
		GameObject boss = Obj("EndBoss1", null, -265, 0);
		Add<AudioSource>(boss, a => a.playOnAwake = false);
		Obj("EndBoss1_RArm", boss);
		Clip(boss, "EndBoss1_Intro_copy", 3, WrapMode.Once, (1f, "BreakIbeam"), (1.5f, "StartMusic"), (2f, "ShakeOff"), (3f, "RandomAttack"));
		Clip(boss, "EndBoss1_AttackL_copy", 2, WrapMode.Once, (0.5f, "PlayArmSound"), (1f, "AttackLeft"), (1.3f, "ShakeOff"), (2f, "RandomAttack"));
		Clip(boss, "EndBoss1_AttackR_copy", 2, WrapMode.Once, (0.5f, "PlayArmSound"), (1f, "AttackRight"), (1.3f, "ShakeOff"), (2f, "RandomAttack"));
		Clip(boss, "EndBoss1_LaserAttack_copy", 3, WrapMode.Once, (0.5f, "LaserAttack"), (2.5f, "LaserAttackOff"), (3f, "RandomAttack"));
		Clip(boss, "EndBoss1_FullAttack_copy", 4, WrapMode.Once, (0.5f, "AttackLeft"), (0.8f, "ShakeOff"), (1.5f, "AttackRight"), (1.8f, "ShakeOff"),
			(2f, "LaserAttack"), (3.5f, "LaserAttackOff"), (4f, "RandomAttack"));
		Clip(boss, "EndBoss1_Hit_copy", 1, WrapMode.Once, (1f, "RandomAttack"));
		Clip(boss, "EndBoss1_Grab_copy", 1, WrapMode.Once, (0.5f, "PlayArmSound"));
		Clip(boss, "EndBoss1_Death_copy", 2, WrapMode.Once, (1.5f, "DeathLand"), (2f, "ShakeOff"));
		GameObject platform = Obj("EndBoss1_Platform", null, -235, 0);
		Box(platform, 10, 1, 10);
		Clip(platform, "EndBoss1_Platform1", 3, WrapMode.Once, (0.5f, "StartPlatformLift"), (2f, "EndPlatformLift"), (3f, "RandomAttack"));
		Clip(platform, "EndBoss1_Platform2", 1, WrapMode.Once, (1f, "PlatformIsDown"));
		Add<EndBoss1_PlatformEvents>(platform, p => p.EndBoss = boss);
		GameObject ibeam = Obj("Ibeam", null, -250, 30);
		Look(ibeam);
		GameObject laser = Obj("Laser", boss, 0, 20);
		Look(laser);
		GameObject laserEnd = Obj("LaserEnd", boss, 25, 0);
		Clips(laserEnd, "LaserSweep");
		GameObject weak = Weakspot("EndBoss1_Vulnerable", boss, 0, 3, energy, false);
		Add<EndBoss1>(boss, b =>
		{
			b.VulnerableObject = weak; b.BossMesh = boss; b.EnergyMeter = meter; b.Energy = energy; b.IntroDoor = gate;
			b.DamageTriggerCenter = Box(Obj("DamageTriggerCenter", boss, 10, 0), 10, 10, 10, true);
			Add<EndBossWeapon>(b.DamageTriggerCenter.gameObject);
			b.DamageTriggerLeft = Obj("DamageTriggerLeft", boss, 20, 0); b.DamageTriggerRight = Obj("DamageTriggerRight", boss, -20, 0);
			b.Laser = laser; b.LaserEnd = laserEnd; b.IbeamToBreak = ibeam; b.PlatformObject = platform;
			b.HitSplashLeft = Emitter("HitSplashLeft", boss, 20); b.HitSplashRight = Emitter("HitSplashRight", boss, -20);
			b.ExplosionLeft = Emitter("ExplosionLeft", boss, 20); b.ExplosionRight = Emitter("ExplosionRight", boss, -20);
			b.LaserFX = Emitter("LaserFX", laser); b.DeathFX = Emitter("DeathFX", boss); b.HitSplashEmitter = Emitter("HitSplashEmitter", boss, 0, 10);
			b.DeathObject = new[] { Piece("EndBoss1Part0"), Piece("EndBoss1Part1") };
			b.HitSound = Sound("BossHit"); b.DamageSound = Sound("BossDamage"); b.IntroSound = Sound("BossIntro"); b.ArmSound = Sound("BossArm");
			b.RaySound = Sound("BossRay"); b.LiftSound = Sound("BossLift"); b.MissSound = Sound("BossMiss"); b.BossSoundtrack = Sound("BossMusic", 120);
		});
		BossTrigger(boss, "TriggerCenter", -200);
	}

	/// <summary>The opening of the second and third boss levels: the arena, the gate, the meter, and the energy cube the boss hands out.</summary>
	static Transform LaterBossArena(string levelToUnlock, out GameObject gate, out GameObject meter, out GameObject energy)
	{
		BossArena(-150, -340, 20, levelToUnlock);
		gate = Gate(-163);
		meter = BossMeter(out energy);
		return EnergyCube();
	}

	static void Level2_10()
	{
		Transform cube = LaterBossArena("Level3-1", out GameObject gate, out GameObject meter, out GameObject energy);

		// The boss flies in with its own clips; its mesh's looping attack sends the eye laser, the
		// huge laser and the energy drop through EndBoss2_Events.
		GameObject boss = Obj("EndBoss2", null, -255, 0);
		Add<AudioSource>(boss, a => a.playOnAwake = false);
		Clip(boss, "EndBoss2_Intro", 2, WrapMode.Once, (0.5f, "StartMusic"), (1f, "FlightNoise"), (2f, "StartAttackSequence"));
		Clip(boss, "EndBoss2_Idle", 2, WrapMode.Loop);
		GameObject mesh = Obj("EndBoss2_Mesh", boss);
		Clip(mesh, "EndBoss2_FullAttack_copy", 4, WrapMode.Loop, (0.2f, "LookAtPlayer"), (1f, "LaserAttack"), (1.5f, "LookForward"), (2f, "GatherNoise"),
			(2.5f, "HugeLaserAttack"), (3f, "GiveEnergy"), (3.5f, "FlightNoise"));
		Add<EndBoss2_Events>(mesh, e => e.EndBoss = boss);
		GameObject weak = Weakspot("EndBoss2_Eye", boss, 0, 3, energy, false);
		GameObject[] turrets = { BossTurret(boss, 5, 25, cube), BossTurret(boss, -5, 25, cube) };
		Add<EndBoss2>(boss, b =>
		{
			b.VulnerableObject = weak; b.BossMesh = mesh; b.EnergyMeter = meter; b.Energy = energy; b.Turret = turrets; b.IntroDoor = gate;
			b.Projectile = Shot("EyeLaser"); b.ProjectileHuge = Shot("HugeLaser", damage: 3);
			b.ProjectileStart = Obj("ProjectileStart", boss, 6, 3).transform; b.EyeStart = Obj("EyeStart", boss, 20, 3).transform;
			b.EnergyCube = cube; b.EnergyCubeStart = Obj("EnergyCubeStart", boss, -15, 20).transform;
			b.HitSplashEmitter = Emitter("HitSplashEmitter", boss, 0, 3); b.DeathFX = Prefab(Obj("EndBoss2DeathFX"));
			b.DeathObject = new[] { Piece("EndBoss2Part0"), Piece("EndBoss2Part1") };
			b.IntroSound = Sound("BossIntro"); b.FlightSound = Sound("BossFlight"); b.ShootSound = Sound("BossShoot"); b.GatherSound = Sound("BossGather");
			b.HitSound = Sound("BossHit"); b.DeathSound = Sound("BossDeath"); b.BossSoundtrack = Sound("BossMusic", 120);
		});
		BossTrigger(boss, "TriggerCenter", -215);
	}

	static void Level3_10()
	{
		Transform cube = LaterBossArena("", out GameObject gate, out GameObject meter, out GameObject energy);

		// The mesh's clips send their steps through EndBoss3_Events: the throw picks up junk and
		// throws it, every third idle picks an attack, and each attack ends in the idle again.
		GameObject boss = Obj("EndBoss3", null, -270, 0);
		Add<AudioSource>(boss, a => a.playOnAwake = false);
		GameObject mesh = Obj("EndBoss3_Mesh", boss);
		Clip(mesh, "EndBoss3_Throw_copy", 2, WrapMode.Once, (0.5f, "GetJunk"), (1.5f, "ThrowJunk"), (2f, "Idle"));
		Clip(mesh, "EndBoss3_Idle_copy", 1, WrapMode.Once, (1f, "Idle"));
		Clip(mesh, "EndBoss3_Claws_copy", 2, WrapMode.Once, (0.1f, "QuickMove"), (0.3f, "ClapRight"), (0.5f, "ClapLeft"), (1f, "AttackRight"),
			(1.5f, "AttackLeft"), (2f, "Idle"));
		Clip(mesh, "EndBoss3_LaserLeft_copy", 3, WrapMode.Once, (0.3f, "LaserGather"), (1f, "ShootLaser"), (2.5f, "StopLaser"), (3f, "Idle"));
		Clip(mesh, "EndBoss3_LaserRight_copy", 3, WrapMode.Once, (0.3f, "LaserGather"), (1f, "ShootLaser"), (2.5f, "StopLaser"), (3f, "Idle"));
		Clips(mesh, "EndBoss3_Hit_copy");
		Add<EndBoss3_Events>(mesh, e => e.EndBoss = boss);
		GameObject head = Obj("EndBoss3_Head", boss, 0, 20);
		Look(head);
		GameObject laser = Obj("Laser", head);
		Look(laser);
		GameObject laserEnd = Obj("LaserEnd", boss, 40, 0);
		Clips(laserEnd, "EndBoss3_LaserEndLeft", "EndBoss3_LaserEndRight");
		GameObject weak = Weakspot("EndBoss3_Vulnerable", boss, 0, 3, energy, true);
		GameObject[] junk = { Obj("JunkProxie0", boss, 5, 30), Obj("JunkProxie1", boss, -5, 30) };
		foreach (GameObject j in junk) Look(j);
		GameObject[] turrets = { BossTurret(boss, 15, 30, cube), BossTurret(boss, -15, 30, cube) };
		Add<EndBoss3>(boss, b =>
		{
			b.VulnerableObject = weak; b.BossMesh = mesh; b.HeadObject = head; b.EnergyMeter = meter; b.Energy = energy; b.Turret = turrets;
			b.RightClaw = Obj("RightClaw", boss, -20, 0); b.LeftClaw = Obj("LeftClaw", boss, 20, 0);
			Add<AudioSource>(b.RightClaw, a => { a.clip = Sound("Claw"); a.playOnAwake = false; });
			Add<AudioSource>(b.LeftClaw, a => { a.clip = Sound("Claw"); a.playOnAwake = false; });
			b.Junk = new[] { Piece("Junk0"), Piece("Junk1") }; b.JunkProxie = junk; b.JunkStart = Obj("JunkStart", boss, 0, 30).transform;
			b.Projectile = Shot("EndBoss3Shot"); b.IntroDoor = gate; b.Laser = laser; b.LaserEnd = laserEnd;
			b.HitSplashRight = Emitter("HitSplashRight", b.RightClaw); b.HitSplashLeft = Emitter("HitSplashLeft", b.LeftClaw);
			b.LaserFX = Emitter("LaserFX", laser); b.DeathFX = Emitter("DeathFX", boss);
			b.EnergyCube = cube; b.EnergyCubeStart = Obj("EnergyCubeStart", boss, 40, 20).transform;
			b.HitSplashEmitter = Emitter("HitSplashEmitter", boss, 0, 3); b.DeathObject = new[] { Piece("EndBoss3Part") };
			b.HitSound = Sound("BossHit"); b.IntroSound = Sound("BossMove"); b.RaySound = Sound("BossRay"); b.GatherSound = Sound("BossGather");
			b.QuickSound = Sound("BossQuick"); b.BossSoundtrack = Sound("BossMusic", 120);
		});
		BossTrigger(boss, "TriggerAwake", -215);
	}
}
