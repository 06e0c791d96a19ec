// The scene effects a gameplay level holds beside its play: the fog that trails the camera when
// the options turn fog on, the sky and the board's chrome that the level's managers scroll (the sky
// goes under the camera at start), steam pipes that work only while in view, the energy ball's
// glow, the bolts' collect burst, the bucket that loads the robot's debris ahead of play, and the
// speedometer and bars on screen.
// The effects the robot carries (exhaust, chrome head, sparks, death blast, debris, the pin to
// the play plane) come with Scenes.Player.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Adds the effects to a level built with its player and camera.</summary>
	static void LevelEffects(GameObject player, GameObject cam)
	{
		// FollowObject trails the object named "Camera": a node on the main camera.
		Obj("Camera", cam);
		GameObject fog = Obj("Fog", null, cam.transform.position.x, 10, 20);
		Look(fog);
		Add<FollowObject>(fog, f => f.PositionOffset = 0);
		Add<TurnOffObject>(Add<ParticleEmitter>(Obj("FogParticles", fog)).gameObject);

		// The managers on the level's settings: the sky's clouds drift in steps, the board's chrome follows the camera.
		GameObject settings = GameObject.Find("RunTimeScripts");
		GameObject sky = Obj("Sky", null, -100, 40, -200);
		Add<ScrollUVsManager>(settings, m => { m.ScrollMaterial = Look(sky).sharedMaterials; m.scrollSpeedY = 0; });
		// The sky stands apart from the level; at start it goes under the camera, so it stays behind the play.
		Add<ParentObject>(sky, p => p.Parent = cam.transform);
		Add<ScrollUVsCameraManager>(settings, m => m.ScrollMaterial = GameObject.Find("HoverBoard").renderer.sharedMaterials);

		// Steam pipes along the level, swaying out of step; each flows, steams, sways and turns its valve only while in view.
		for (int i = 0; i < 3; i++)
		{
			GameObject pipe = Obj("SteamPipe", null, -30 - 60 * i, 15, -10);
			Look(pipe);
			Add<ScrollUVs>(pipe, s => s.scrollSpeedX = 0);
			Add<TurnOnInView>(pipe);
			Add<TurnOnInViewParticles>(pipe, t => t.Emitter = Add<ParticleEmitter>(Obj("Steam", pipe, 0, 5)).transform);
			Animation sway = Clips(pipe, "Sway");
			sway.wrapMode = WrapMode.Loop;
			sway.Play("Sway");
			Add<AnimationDelay>(pipe, a => a.delay = 0.3f * i);
			GameObject valve = Obj("Valve", pipe, 0, -3);
			Look(valve);
			Add<Rotate>(valve, r => r.Direction = Vector3.forward);
			Add<TurnOnInViewRotate>(valve);
		}
		Add<PulseColor>(GameObject.Find("EnergyBall"));
		GameObject collectFX = GameObject.Find("Bolt").GetComponent<PickUp>().collectFX;
		Add<ParticleEmitter>(collectFX);
		Add<ParticleStop>(collectFX);

		// The bucket under the ground loads the robot's debris once; asleep, it stays there for its second.
		Add<LevelBucketController>(Obj("LevelBucket", null, 0, -40), b => b.PreRenderObject = player.GetComponent<PlayerControl>().DeathObject);

		// On screen: the speedometer beside the other displays, the point and health bars at the top left.
		GameObject speed = Obj("Speedometer", null, 0, 130);
		Add<Speedometer>(speed, s => { s.PlayerObject = player; s.Display = Add<TextMesh>(speed); });
		Add<PointBar>(Obj("PointBar"), b => { b.customBarBG = Style("PointBarBG"); b.customBarFG = Style("PointBarFG"); });
		Add<HealthBar>(Obj("HealthBar"), b => { b.barDisplay = 1; b.pos = new Vector2(20, 65); b.customBarBG = Style("HealthBarBG"); b.customBarFG = Style("HealthBarFG"); });
	}
}
