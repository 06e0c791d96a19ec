// The enemies level. The code names no scene for it; Level1-2's door unlocks "Level1-3", so it
// takes that name. The robot starts at x 0 and rides toward -x past each enemy, every one asleep
// until it rides into its EnemyAI_Trigger: a walker (EnemyAI, awake near the robot), a dozer, a
// jumper, an officer on a boost ramp firing blast shots, a welder, an aiming turret behind a wall
// and a spinning one, a spawn point, the alien and a bomb-dropping flyer; then the exit door.
using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>An enemy shot: Projectile on a box rigidbody that takes damage from the player it hits; a bomb falls and
	/// leaves the blast, a blast shot shakes where it hits.</summary>
	public static Transform Shot(string name, bool bomb = false, bool blast = false, Transform blastFX = null, float damage = 1)
	{
		GameObject go = Obj(name);
		go.layer = 17;
		Look(go);
		Add<Rigidbody>(go, r => r.useGravity = bomb);
		Box(go, 1, 1, 1);
		return Prefab(Add<Projectile>(go, p =>
		{
			p.Bomb = bomb; p.Explosion = blast; p.lifeAmount = bomb ? 2 : 5; p.SparkFX = Piece(name + "Spark"); p.DamageAmount = damage;
			p.BlastFX = blastFX ?? Prefab(Obj(name + "Blast"));
		}).gameObject);
	}

	/// <summary>A blast: an Explosion trigger that throws debris and shakes the camera.</summary>
	public static GameObject Blast(GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject go = Obj("Explosion", parent, x, y);
		Box(go, 6, 6, 10, true);
		Add<Explosion>(go, e => { e.DeathObject = new[] { Piece("BlastDebris") }; e.SparkFX = Piece("BlastSpark"); });
		return go;
	}

	/// <summary>An enemy tagged Enemy standing at x, y, with the inspector values its script shares;
	/// its wake trigger reaches from wakeBottom above its feet up to 8 above them.</summary>
	public static T Enemy<T>(string name, float x, float y, Action<T> set = null, float wakeBottom = 1, bool wake = true) where T : MonoBehaviour
	{
		GameObject enemy = Obj(name, null, x, y + 2, 0, "Enemy");
		Add<Rigidbody>(enemy);
		Box(enemy, 4, 4, 4);
		Add<AudioSource>(enemy, a => a.playOnAwake = false);
		Emitter("EnemyHitSplash", enemy);
		GameObject mesh = Obj(name + "Mesh", enemy);
		Clips(mesh, "Walk", "Hit", "Stomp", "Block", "Flyer_Idle");
		GameObject alarm = Obj("Alarm", enemy, 0, 3);
		Look(alarm);
		Add<AudioSource>(alarm, a => a.playOnAwake = false);
		if (wake)
		{
			GameObject trigger = Obj("EnemyAI_Trigger", enemy, 0, (wakeBottom + 8) / 2 - 2);
			trigger.layer = PlayerOnlyLayer;
			Box(trigger, 40, 8 - wakeBottom, 10, true);
			Add<EnemyAI_Trigger>(trigger);
		}
		Transform deathFX = Prefab(Obj(name + "DeathFX"));
		return Add<T>(enemy, c =>
		{
			dynamic e = c;
			e.EnemyObject = mesh; e.HitSound = Sound(name + "Hit"); e.SparkFX = Piece(name + "Spark"); e.DeathFX = deathFX;
			e.DeathObject = new[] { Piece(name + "Part"), Piece(name + "Part") };
			if (!(c is EnemyAI)) { e.EnemyRenderer = Look(mesh, 2); e.EyeTextures = new Texture[] { Tex("Eyes"), Tex("EyesShut"), Tex("EyesAngry") }; }
			if (c is EnemyAI_Officer || c is EnemyAI_Welder) e.AlarmObject = alarm.renderer;
			set?.Invoke(c);
		});
	}

	/// <summary>A turret at x on the ground under its base (the Root the kill destroys); it aims its
	/// laser at the robot, or spins and fires on its own. Its parts sit on layer 16, out of the laser's mask.</summary>
	public static Turret TurretAt(float x, bool autoFire, Transform shot, Transform coin)
	{
		GameObject post = Obj(autoFire ? "SpinTurretBase" : "TurretBase", null, x, 0);
		Clips(post, "SquashHit_Unit1");
		GameObject turret = Obj(autoFire ? "SpinTurret" : "Turret", post, 0, 2);
		turret.layer = 16;
		Look(turret);
		Box(turret, 3, 2, 3);
		Add<AudioSource>(turret, a => a.playOnAwake = false);
		Emitter("EnemyHitSplash", turret);
		Look(Obj("Turret_Laser", turret, 0, 0, 3));
		Clips(Obj("TurretMesh", turret), "SquashHit_Unit1");
		GameObject wake = Obj("EnemyAI_Trigger", turret);
		wake.layer = 16;
		Box(wake, 40, 8, 10, true);
		Add<EnemyAI_Trigger>(wake);
		return Add<Turret>(turret, t =>
		{
			t.AutoFire = autoFire; t.ProjectileSpeed = autoFire ? 80 : 30; t.Projectile = shot; t.PickUp = coin; t.Root = post; t.HitSound = Sound("TurretHit");
			t.SparkFX = Piece("TurretSpark"); t.DeathFX = Prefab(Obj("TurretDeathFX")); t.DeathObject = new[] { Piece("TurretPart") };
		});
	}

	/// <summary>The alien, hovering at x: the intro wakes it, its eye (AlienVulnerable) turns to the robot and fires, its wings make its noise.</summary>
	public static EnemyAI_Alien Alien(float x)
	{
		GameObject alien = Obj("Alien", null, x, 4);
		Box(alien, 40, 20, 10, true);
		Add<AudioSource>(alien, a => a.playOnAwake = false);
		Animation clips = Clips(alien, "AlienIntro", "AlienFlight");
		clips["AlienFlight"].wrapMode = WrapMode.Loop;
		Event(clips, "AlienIntro", 1f, "StartAttack");
		GameObject eye = Obj("AlienEye", alien, 0, -1.5f);
		Look(eye);
		Box(eye, 2, 2, 2);
		Add<AlienVulnerable>(eye, v => { v.RootObject = alien; v.HitSplash = Prefab(Obj("AlienHitSplash")); });
		GameObject start = Obj("ProjectileStart", eye, 0, 0, 2);
		GameObject wings = Obj("AlienWings", alien, 0, 2);
		Animation flap = Clips(wings, "Flap");
		flap["Flap"].wrapMode = WrapMode.Loop;
		Event(flap, "Flap", 0.5f, "MakeNoise");
		Add<AnimationForcePlay>(wings);
		Add<Alien_Events>(wings, e => e.RootObject = alien);
		return Add<EnemyAI_Alien>(alien, a =>
		{
			a.VulnerableObject = eye; a.BossMesh = alien; a.Projectile = Shot("AlienShot"); a.ProjectileStart = start.transform; a.EyeStart = start.transform;
			a.DeathFX = Prefab(Obj("AlienDeathFX")); a.DeathObject = new[] { Piece("AlienPart") };
			a.IntroSound = Sound("AlienIntro"); a.MoveSound = Sound("AlienMove"); a.ShootSound = Sound("AlienShoot"); a.HitSound = Sound("AlienHit"); a.DeathSound = Sound("AlienDeath");
		});
	}

	static void Level1_3()
	{
		GameObject player = Player(0, 2);
		RunTimeScripts();
		GameObject cam = LevelCamera(player.transform.position.x, -570, 20);
		PauseButton(cam.GetComponent<Camera>());
		GameObject ground = Obj("Ground", null, -290, -5, 0, "Ground");
		Box(ground, 720, 10, 20);
		Look(ground);

		Dozer(-40, 0);
		Transform coin = (Transform)Resources.Load("Objects/Coin", typeof(Transform));
		// The walker paces a ledge of its own, awake while the robot is near.
		GameObject ledge = Obj("Ledge", null, -100, 7, 0, "Ground");
		Box(ledge, 20, 2, 10);
		Look(ledge);
		Enemy<EnemyAI>("Walker", -100, 8, e => { e.PickUp = coin; e.HitSplash = Prefab(Obj("WalkerSplash")); e.speed = 20; e.pingPong = true; }, wake: false);
		Enemy<EnemyAI_Jumper>("Jumper", -130, 0, j => { j.Speed = 20; j.JumpSound = Sound("Jump"); });

		// The officer patrols on a boost ramp pointing its way (+x: the parent's x scale is -1).
		GameObject rampBase = Obj("RampBase", null, -220, -1);
		rampBase.transform.localScale = new Vector3(-1, 1, 1);
		GameObject ramp = Obj("Ramp", rampBase, 0, 0, 0, "Ground");
		Box(ramp, 40, 2, 10);
		Add<AudioSource>(ramp, a => { a.clip = Sound("Ramp"); a.playOnAwake = false; });
		Add<SuperJump>(ramp, s => s.SuperJumpModifier = 40);
		Enemy<EnemyAI_Officer>("Officer", -230, 0, o => { o.Patroller = true; o.Shooter = true; o.PatrolDistance = 40; o.ShootSound = Sound("Shoot"); o.JumpSound = Sound("Jump"); o.Projectile = Shot("BlastShot", blast: true); });
		Enemy<EnemyAI_Welder>("Welder", -280, 0, w => w.JumpSound = Sound("Jump"));
		TurretAt(-330, false, Shot("TurretShot"), coin);
		GameObject wall = Obj("Wall", null, -346, 6, 0, "Ground");
		Box(wall, 2, 12, 10);
		Look(wall);
		TurretAt(-380, true, Shot("SpinShot"), coin);

		GameObject spawn = Obj("EnemySpawnPoint", null, -420, 12);
		Box(spawn, 12, 30, 10, true);
		Transform spawned = Enemy<EnemyAI_Jumper>("SpawnedJumper", 0, 0, j => j.Speed = 20).transform;
		Add<EnemySpawnPoint>(spawn, s => s.prefab = Prefab(spawned.gameObject));
		Alien(-470);
		Enemy<EnemyAI_Jumper>("Flyer", -520, 10, f => { f.Flyer = true; f.FlyingSound = Sound("Fly"); f.Projectile = Shot("Bomb", bomb: true, blastFX: Prefab(Blast())); }, -6.4f);
		ExitDoor(-560, 0, "LevelEnd", "Level1-4");
	}
}
