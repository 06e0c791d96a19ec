// The mini-game levels. The save keeps Level0-1 to Level0-3 beside the worlds (ResetPlayerData,
// LevelEnd_ScorePark's sums) and the first two bosses unlock the last two; the code does not say
// which game each holds, so they follow LevelEnd_ScorePark's order: Level0-1 space invaders,
// Level0-2 ring toss, Level0-3 gun range. Each is one held screen with a count-down Timer whose
// run-out loads the game's results scene.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>A mini-game screen: the robot on a platform, the level's settings with the screen
	/// locked, the camera, and the Timer that loads the results when it runs out.</summary>
	static LevelManager MiniGame(string results, float seconds)
	{
		GameObject player = Player(0, 2);
		LevelManager manager = RunTimeScripts().GetComponent<LevelManager>();
		manager.isLockScreen = true;
		PauseButton(LevelCamera(player.transform.position.x, -15, -15).GetComponent<Camera>());
		// The ground spans the borders the robot is held between (x -44.6 to 14.6).
		Box(Obj("Ground", null, -15, -5, 0, "Ground"), 70, 10, 20);
		GameObject timer = Obj("Timer", null, 0, 30);
		Add<Timer>(timer, t => { t.Display = Add<TextMesh>(timer); t.countDownSeconds = seconds; t.LevelToLoad = results; });
		return manager;
	}

	/// <summary>Rows of invaders marching across the screen; the bottom row fires falling shots.
	/// Shooting them all before the Timer runs out ends the level.</summary>
	static void Level0_1()
	{
		MiniGame("LevelEnd_Invaders", 60).Invaders = true;
		GameObject score = Obj("SpaceInvaders", null, 10, 30);
		Add<SpaceInvaders>(score, s => { s.Display = Add<TextMesh>(score); s.LevelToLoad = "LevelEnd_Invaders"; });
		Transform deathFX = Prefab(Obj("InvaderDeathFX")), shot = Shot("InvaderShot");
		shot.rigidbody.useGravity = true;
		for (int row = 0; row < 3; row++)
			for (int i = 0; i < 10; i++)
			{
				GameObject invader = Obj("Invader", null, -30 + 3.5f * i, 8 + 5 * row);
				Look(invader);
				Box(invader, 2, 2, 2);
				Add<EnemyAI_Invader>(invader, e => { e.DeathFX = deathFX; e.Projectile = shot; e.Shooter = row == 0; });
			}
	}

	/// <summary>Rings tossed up from below, past the platform's edge, score when shot.</summary>
	static void Level0_2()
	{
		MiniGame("LevelEnd_Rings", 30);
		GameObject score = Obj("RingTossController", null, 10, 30);
		Add<RingTossController>(score, c => c.Display = Add<TextMesh>(score));
		Transform hitFX = Prefab(Obj("RingHitFX"));
		for (int i = 0; i < 3; i++)
		{
			GameObject ring = Obj("Ring", null, -20 - 8 * i, -101 - 30 * i);
			ring.layer = TargetLayer;
			Look(ring);
			Add<Rigidbody>(ring);
			Box(ring, 4, 4, 2, true);
			Add<AudioSource>(ring, a => { a.clip = Sound("Ring"); a.playOnAwake = false; });
			Add<RingToss>(ring, r => r.HitFX = hitFX);
		}
	}

	/// <summary>Targets at gun height pop up and down; the range forces the bazooka (gun 4).</summary>
	static void Level0_3()
	{
		// The controller wakes before the player, so the player's Awake takes the range's gun.
		GameObject score = Obj("GunRangeController", null, 10, 30);
		Add<GunRangeController>(score, c => c.Display = Add<TextMesh>(score));
		MiniGame("LevelEnd_Range", 30).GunRange = true;
		Transform reveal = Prefab(Obj("RevealFX")), deathFX = Prefab(Obj("TargetDeathFX")), part = Piece("TargetPart");
		for (int i = 0; i < 4; i++)
		{
			GameObject target = Obj("Target", null, -6 - 8 * i, 2.5f);
			target.layer = TargetLayer;
			Look(target);
			Box(target, 2, 3, 4, true);
			Add<AudioSource>(target, a => { a.clip = Sound("TargetHit"); a.playOnAwake = false; });
			Add<EnemyAI_Range>(target, t => { t.RevealFX = reveal; t.DeathFX = deathFX; t.DeathObject = new[] { part }; });
		}
	}
}
