// The player as the gameplay scenes hold it: the robot on its hoverboard with every child and
// object PlayerControl looks up, the on-screen touch pads and the gear, coin and energy GUI, and
// the prefabs it loads from Resources. Any scene with a player calls Scenes.Player(x, y).
using UnityEngine;

public static partial class Scenes
{
	/// <summary>A particle emitter object, not emitting until the scripts say so.</summary>
	public static ParticleEmitter Emitter(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		return Add<ParticleEmitter>(Obj(name, parent, x, y), e => e.emit = false);
	}

	/// <summary>Takes a built object out of the scene and hands it out under the Resources path.</summary>
	public static Transform Prefab(GameObject go, string path = null)
	{
		Engine.MakePrefab(go);
		if (path != null) Resources.Register(path, go.transform);
		return go.transform;
	}

	/// <summary>A loose physics piece (spark, debris) as a prefab; a trigger piece pushes nothing.</summary>
	public static Transform Piece(string name, string path = null, bool trigger = false)
	{
		GameObject go = Obj(name);
		Look(go);
		Add<Rigidbody>(go);
		Box(go, 0.5f, 0.5f, 0.5f, trigger);
		return Prefab(go, path);
	}

	/// <summary>A touch pad: a GUITexture at screen fractions x, y with a pixel rect, and its Joystick.</summary>
	static GameObject Pad(string name, float x, float y, float w, float h, bool joystick = true)
	{
		GameObject go = Obj(name, null, x, y);
		Add<GUITexture>(go, g => { g.texture = Tex(name); g.pixelInset = new Rect(0, 0, w, h); });
		if (joystick) Add<Joystick>(go);
		return go;
	}

	/// <summary>The player "Player" at x, y (the bottom of its box 2 below), facing -x, where the exit lies.</summary>
	public static GameObject Player(float x, float y)
	{
		// The Resources prefabs the player loads: sparks, the death blast, and a shot per gun.
		// Sparks go once they fly out of view; the death blast fades after a second and a half.
		Add<FadeOutTrail>(Piece("SparkRB", "FX/SparkRB").gameObject);
		Add<FadeOutTrail>(Piece("SparkRB Projectile", "FX/SparkRB Projectile").gameObject);
		Add<FadeOut>(Prefab(Obj("PlayerDeathFX"), "FX/PlayerDeathFX").gameObject, f => f.lifetimeAmount = 1.5f);
		for (int i = 0; i < 5; i++)
		{
			GameObject shot = Obj("PlayerProjectile " + i, null, 0, 0, 0, "PlayerProjectile");
			shot.layer = ShotLayer;
			Look(shot);
			Add<Rigidbody>(shot, r => r.useGravity = false);
			// A shot bounces off what it hits until its fifth impact.
			Box(shot, 1, 1, 1).material = new PhysicMaterial { bounciness = 1 };
			Add<AudioSource>(shot, a => { a.clip = Sound("ShotHit", 0.3f); a.playOnAwake = false; });
			ParticleEmitter death = Emitter("DeathFX", shot);
			Add<ProjectilePlayer>(shot, p => { p.DeathFXEmitter = death; p.EnergyBallBullet = shot.renderer; });
			Prefab(shot, "Objects/PlayerProjectile " + i);
		}

		// The robot: a box rigidbody whose hover push (15) just holds it against gravity (150).
		GameObject player = Obj("Player", null, x, y, 0, "Player");
		player.layer = PlayerLayer;
		Add<Rigidbody>(player, r => r.mass = 0.1f);
		// Friction on the ground brings the robot to rest once the arrow key is let go.
		Box(player, 3, 4, 4).material = new PhysicMaterial { dynamicFriction = 0.6f };
		// The board's turn pushes the robot along z; it is drawn back on the play plane each frame.
		Add<StayOnZ>(player);
		Add<AudioSource>(player, a => a.playOnAwake = false);
		Obj("cameraTarget", player);
		Add<Projector>(Obj("Shadow", player, 0, 0, 0));
		Emitter("LandingSplash", player, 0, -2);
		Emitter("HitSplash", player);
		Obj("SparkTarget", player, 0, -2);
		GameObject gearUp = Obj("GearUp", player);
		Clips(gearUp, "idle");
		Emitter("GearUpFX", gearUp);
		Emitter("CoinSplash", player);
		Emitter("StompSplash", player, 0, -2);
		Emitter("LandingFX", player, 0, -2);
		Emitter("SlideSmoke", player, 0, -2);
		GameObject ball = Obj("PlayerEnergyBall", player);
		Look(ball);
		Add<AudioSource>(ball, a => { a.clip = Sound("Shield"); a.playOnAwake = false; a.loop = true; });
		Renderer ramp = Look(Obj("RampShield", player));
		ramp.sharedMaterial.SetColor("_TintColor", new Color(0.5f, 0.5f, 1f));
		Emitter("RampShieldFX", player);

		// The board turns with the facing; the body, head, eyes and gun ride on it.
		GameObject board = Obj("Board", player, 0, -1.5f);
		Look(Obj("HoverBoard", board));
		GameObject hover = Obj("Hover", board);
		Add<AudioSource>(hover, a => { a.clip = Sound("Hover"); a.playOnAwake = false; a.loop = true; });
		GameObject exhaustHover = Obj("ExhaustHover", hover);
		Look(exhaustHover).enabled = false;
		Add<ScaleExhaust>(exhaustHover);
		// The exhaust scrolls its two flame layers; the chrome head's shell reflects the view.
		Add<ScrollUVs_Player>(Look(Obj("Exhaust", board, 2, 0), 2).gameObject);
		Add<TrailRenderer>(Obj("PlayerTrail", board)).sharedMaterial.SetColor("_TintColor", Color.black);
		GameObject robot = Obj("Roboto3D", board, 0, 1.5f);
		Clips(robot, "idle", "skateRight", "SkateHoldTip", "SkateLounge", "SkateHeadStand", "jumpRight", "JumpRightVar1", "JumpRightVar2",
			"JumpRightVar3", "landRight", "Hit", "LookLeft", "LookRight", "ShootRight");
		Add<Reflection>(Look(Obj("Roboto_Head", robot, 0, 1.5f), 2).gameObject);
		GameObject eyes = Obj("RobotoEyes", robot, 0, 1.5f);
		Look(eyes, 2);
		Clips(eyes, "BigEyes");
		Texture[] eyeTextures = { Tex("EyesLeft"), Tex("EyesRight"), Tex("EyesBig"), Tex("EyesHappy"), Tex("EyesClosed"), Tex("EyesSquint") };
		Add<FacialAnimation>(eyes, f => { f.texture = eyeTextures[0]; f.textures = new[] { eyeTextures[0], eyeTextures[4] }; f.faceTexture = Tex("Face0"); });
		GameObject gun = Obj("Gun", robot, -1.5f, 0.5f);
		Look(gun);
		Clips(gun, "GunShoot");
		foreach (string g in new[] { "GunSmall", "Gun_Laser", "Gun_Shotgun", "Gun_LaserDouble", "Gun_Bazooka" }) Look(Obj(g, gun));
		Obj("ProjectileTarget", gun, -2, 0);
		Emitter("ShootBlankFX", gun, -2, 0);

		// The GUI: touch pads at the screen's bottom corners, and the gear, coin and energy displays.
		Pad("ThumbStickBG", 0.02f, 0.04f, 100, 100, false);
		Pad("ThumbStick", 0.02f, 0.04f, 100, 100);
		Pad("ThumbPadL", 0.02f, 0.04f, 50, 100);
		Pad("ThumbPadR", 0.13f, 0.04f, 50, 100);
		Pad("JumpTouchPad", 0.78f, 0.04f, 100, 100);
		Pad("ActionTouchPad", 0.56f, 0.04f, 100, 100);
		GameObject gearGUI = Obj("GearGUI", null, 0, 100);
		Clips(gearGUI, "GearHolderDown", "GearHolderUp");
		GameObject[] gears = new GameObject[3];
		for (int i = 0; i < gears.Length; i++)
		{
			gears[i] = Obj("GearGUI" + i, gearGUI, i * 2);
			Look(gears[i]);
			Clips(gears[i], "PulseGearGUI", "SquashHit_Unit2", "RotateGearGUI");
		}
		GameObject coinGUI = Obj("CoinGUI", null, 0, 110);
		Clips(coinGUI, "CoinHolderIn", "CoinHolderOut");
		GameObject counter = Obj("CoinCounter", coinGUI);
		Clips(counter, "SquashHit_Unit1");
		Add<CoinCounter>(counter, c => c.Display = Add<TextMesh>(counter, t => t.text = "0"));
		GameObject meter = Obj("EnergyMeterGUI", null, 0, 120);
		Clips(meter, "SquashHit_Unit1");
		GameObject energy = Obj("PlayerEnergy", meter);
		energy.transform.localScale = new Vector3(5, 1, 1);
		Look(energy);

		GameObject gearPiece = Obj("GearRB");
		Look(gearPiece);
		Add<Rigidbody>(gearPiece);
		Box(gearPiece, 1, 1, 1);
		Add<PlayerControl>(player, p =>
		{
			p.Gears = gears;
			p.GearUpMaterial = Mat("GearUp"); p.GearGoldMaterial = Mat("GearGold");
			p.BodyTextures = new[] { Tex("Suit0"), Tex("Suit1"), Tex("Suit2") };
			p.FaceTextures = new Texture2D[8];
			for (int i = 0; i < 8; i++) p.FaceTextures[i] = Tex("Face" + i);
			p.EyeTextures = eyeTextures;
			p.DeathObject = new[] { Piece("RobotoPart0"), Piece("RobotoPart1") };
			p.GearObject = Prefab(gearPiece);
			p.LandingSound = Sound("Landing"); p.JumpSound = Sound("Jump"); p.ShootSound = Sound("Shoot");
			p.EnergyBallSound = Sound("EnergyBall"); p.EnergyCubeSound = Sound("EnergyCube"); p.CoinSound = Sound("Coin");
			p.GearSound = Sound("Gear"); p.GearCollectSound = Sound("GearCollect"); p.HitSound = Sound("Hit"); p.DeathSound = Sound("Death");
			p.GearAlarmSound = Sound("GearAlarm"); p.BounceGunSound = Sound("BounceGun"); p.LaserSound = Sound("Laser");
			p.ShotgunSound = Sound("Shotgun"); p.DoubleLaserSound = Sound("DoubleLaser"); p.BazookaSound = Sound("Bazooka");
			p.EmptyShootSound = Sound("EmptyShoot"); p.ShieldSound = Sound("Shield");
		});
		// The debris lies asleep until a death throws it (a level's bucket loads it ahead of play).
		foreach (Transform part in player.GetComponent<PlayerControl>().DeathObject) Add<RigidBodySleep>(part.gameObject);
		return player;
	}
}
