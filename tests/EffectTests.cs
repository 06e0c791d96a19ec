// The scene effects, in a small scene built as a loader builds one: a "Camera" and a "Player"
// with every effect beside them.
using System.Linq;
using UnityEngine;
using Xunit;
using static Scenes;

public class EffectTests : GameTest
{
	static Material conveyer, chrome;

	/// <summary>The effects' scene; the camera looks at the origin from z -10.</summary>
	static void Build()
	{
		Engine.Build(() =>
		{
			Add<Camera>(Obj("Camera", null, 0, 0, -10, "MainCamera"));
			GameObject player = Obj("Player", null, 0, 0, 0, "Player");
			Add<Rigidbody>(player, r => { r.useGravity = false; r.velocity = new Vector3(3, 4, 0); });
			GameObject water = Obj("Water", null, 1, 0, 0);
			Look(water);
			Add<ScrollUVs>(water); Add<TurnOnInView>(water);
			GameObject board = Obj("Board");
			Look(board, 2);
			Add<ScrollUVs_Player>(board);
			conveyer = Mat("Conveyer"); chrome = Mat("Chrome");
			Add<ScrollUVsManager>(Obj("ScrollManager"), m => m.ScrollMaterial = new[] { conveyer });
			Add<ScrollUVsCameraManager>(Obj("ReflectManager"), m => m.ScrollMaterial = new[] { chrome });
			GameObject glass = Obj("Glass");
			Look(glass);
			Add<Reflection>(glass);
			GameObject lamp = Obj("Lamp");
			Look(lamp);
			Add<PulseColor>(lamp);
			GameObject gear = Obj("Gear", null, -1, 0, 0);
			Look(gear);
			Add<Rotate>(gear, r => r.Direction = Vector3.forward); Add<TurnOnInViewRotate>(gear);
			GameObject steam = Obj("Steam", null, 0, 1, 0);
			Look(steam);
			Add<TurnOnInViewParticles>(steam, t => t.Emitter = Add<ParticleEmitter>(Obj("SteamEmitter", steam)).transform);
			Add<ScaleExhaust>(Obj("Exhaust"));
			Add<FadeOut>(Obj("Smoke"), f => f.lifetimeAmount = 0.5f);
			GameObject trail = Obj("Trail", null, 0, -1, 0);
			Add<TrailRenderer>(trail); Add<FadeOutTrail>(trail);
			GameObject sparks = Obj("Sparks");
			Add<ParticleEmitter>(sparks); Add<ParticleStop>(sparks);
			GameObject fan = Obj("Fan", null, 0, 2, 0);
			Look(fan);
			Animation spin = Clips(fan, "Spin");
			spin.wrapMode = WrapMode.Loop;
			spin.Play("Spin");
			Add<AnimationDelay>(fan, a => a.delay = 0.5f);
			GameObject sign = Obj("Sign");
			Clips(sign, "Blink");
			Add<AnimationForcePlay>(sign);
			GameObject fog = Obj("Fog", null, 50, 0, 5);
			Look(fog);
			Add<FollowObject>(fog);
			Add<TurnOffObject>(Obj("FogLayer"));
			Add<DeviceFilter>(Obj("TouchHint"), d => d.type = DeviceType.IPhonePlayer);
			Add<DeviceFilter>(Obj("KeypadHint"), d => d.type = DeviceType.Android);
			Add<AdjustAspectRatio>(Obj("Backdrop"));
			Add<StayOnZ>(Obj("Crate", null, 2, 0, 3));
			GameObject barrel = Obj("Barrel", null, 3, 0, 0);
			Add<Rigidbody>(barrel); Add<RigidBodySleep>(barrel);
			GameObject lift = Obj("Lift");
			Add<ParentObject>(Obj("Rider"), p => p.Parent = lift.transform);
			GameObject crab = Engine.MakePrefab(Obj("Crab"));
			Add<LevelBucketController>(Obj("Bucket", null, 0, -50, 0), b => b.PreRenderObject = new[] { crab.transform });
			GameObject speed = Obj("Speed");
			Add<Speedometer>(speed, s => { s.PlayerObject = player; s.Display = Add<TextMesh>(speed); });
			Add<PointBar>(Obj("Points"), b => { b.customBarBG = Style("PointsBG"); b.customBarFG = Style("PointsFG"); });
			Add<HealthBar>(Obj("Health"), b => { b.barDisplay = 2; b.customBarBG = Style("HealthBG"); b.customBarFG = Style("HealthFG"); });
		});
	}

	[Fact]
	public void EveryEffectRunsAndShows()
	{
		Screen.width = 960; Screen.height = 540;
		Build();
		GameObject smoke = Find("Smoke"), sparks = Find("Sparks"), crab = Find("Crab(Clone)");
		Assert.NotNull(crab);
		Material water = Get<Renderer>("Water").material, board = Get<Renderer>("Board").materials[1];
		Run(0.3f);
		Vector2 w = water.mainTextureOffset, c = conveyer.mainTextureOffset;
		Assert.NotEqual(Vector2.zero, w);
		Assert.NotEqual(Vector2.zero, board.mainTextureOffset);
		Assert.NotEqual(Vector2.zero, c);
		Color lamp = Get<Renderer>("Lamp").material.color;
		Quaternion gear = Find("Gear").transform.rotation;
		float exhaust = Find("Exhaust").transform.localScale.x;
		Assert.True(sparks.particleEmitter.emit && sparks.particleEmitter.particleCount > 0);
		Assert.NotEqual(0.5f, Get<Animation>("Fan")["Spin"].normalizedTime);
		Assert.True(Get<Animation>("Sign").IsPlaying("Blink"));
		Run(0.3f);
		Assert.False(sparks.particleEmitter.emit);
		Run(0.5f);
		Assert.NotEqual(w, water.mainTextureOffset);
		Assert.NotEqual(c, conveyer.mainTextureOffset);
		Assert.NotEqual(lamp, Get<Renderer>("Lamp").material.color);
		Assert.NotEqual(gear, Find("Gear").transform.rotation);
		Assert.NotEqual(exhaust, Find("Exhaust").transform.localScale.x);
		Assert.True(smoke == null && sparks == null && crab == null);
		

		Find("Camera").transform.position = new Vector3(4, 2, -10);
		Run(0.1f);
		Assert.Equal(new Vector2(2, 1), Get<Renderer>("Glass").material.mainTextureOffset);
		Assert.Equal(1.17f, Find("Backdrop").transform.localScale.x, 2);
		Assert.Equal(0f, Find("Crate").transform.position.z);
		Assert.Equal(new Vector3(3, 0, 0), Find("Barrel").transform.position);
		Assert.Same(Find("Lift").transform, Find("Rider").transform.parent);
		Assert.Equal("5", Get<TextMesh>("Speed").text);
		Assert.Null(Find("TouchHint"));
		Assert.Null(Find("KeypadHint"));
		Assert.Null(Find("FogLayer"));
		Assert.False(Get<Renderer>("Fog").enabled);
		Assert.Contains("Group (20, 40, 0, 20)", GUI.Drawn);
		Assert.Contains("Group (20, 40, 120, 20)", GUI.Drawn);
		Assert.Contains("Box (20, 40, 60, 20) [HealthFG]", GUI.Drawn);
		Assert.Empty(Errors);
	}

	[Fact]
	public void CameraReflectionScrollFollowsTheCameraWherever()
	{
		Build();
		Transform cam = Find("Camera").transform;
		cam.position = new Vector3(13, 0, -10);
		Run(1f);
		Assert.Equal(new Vector2(0.5f, 0.5f), chrome.GetTextureOffset("_Reflect"));
		cam.position = new Vector3(14.2f, 0, -10);
		Run(1f);
		Assert.Equal(0.1f, chrome.GetTextureOffset("_Reflect").x, 3);
		Assert.Empty(Errors);
	}

	[Fact]
	public void OutOfViewEffectsPauseAndTrailsGo()
	{
		Build();
		Run(0.5f);
		Find("Camera").transform.position = new Vector3(500, 0, -10);
		Run(0.1f);
		Assert.True(Find("Trail") == null);
		Assert.False(Get<ScrollUVs>("Water").enabled);
		Assert.False(Get<Rotate>("Gear").enabled);
		Assert.False(Get<ParticleEmitter>("SteamEmitter").emit);
		Assert.NotEqual(0.5f, Get<AnimationDelay>("Fan").delay);
		Vector2 water = Get<Renderer>("Water").material.mainTextureOffset;
		Run(0.5f);
		Assert.Equal(water, Get<Renderer>("Water").material.mainTextureOffset);
		Find("Camera").transform.position = new Vector3(0, 0, -10);
		Run(0.1f);
		Assert.True(Get<ScrollUVs>("Water").enabled && Get<Rotate>("Gear").enabled);
		Assert.True(Get<ParticleEmitter>("SteamEmitter").emit);
		Assert.Empty(Errors);
	}

	[Fact]
	public void OnAndroidTheFogShowsAndFollowsTheCamera()
	{
		Application.platform = RuntimePlatform.Android;
		Build();
		Run(1f);
		Assert.Null(Find("TouchHint"));
		Assert.NotNull(Find("KeypadHint"));
		Assert.NotNull(Find("FogLayer"));
		Assert.True(Get<Renderer>("Fog").enabled);
		Assert.True(Find("Fog").transform.position.x < -90);
		Assert.NotEqual(0f, Get<Renderer>("Fog").material.mainTextureOffset.y);
		Assert.Empty(Errors);
	}

	[Fact]
	public void PointsFillTheBarAndAnEmptyHealthBarReloadsTheLevel()
	{
		Load("TitleMenu");
		Build();
		Find("Points").SendMessage("PointBarUpdate", 600f);
		Find("Points").SendMessage("PointBarUpdate", 400f);
		Run(0.1f);
		Assert.Contains("Group (20, 40, 60, 20)", GUI.Drawn);
		Assert.Contains(Debug.Logged, l => l.Contains("Finished Level!!!"));
		Find("Health").SendMessage("HealthBarUpdate");
		Run(0.1f);
		Assert.NotNull(Find("Health"));
		Find("Health").SendMessage("HealthBarUpdate");
		Run(0.1f);
		Assert.Null(Find("Health"));
		Assert.NotNull(Find("TitleWipe"));
		Assert.Empty(Errors);
	}
}
