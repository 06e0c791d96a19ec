// The scene effects where the example's scenes hold them: the title wipe and the keypad
// highlights on the title menu, the robot's own effects and Level1-1's on a ride with the options'
// fog on, and the robot's death in Level1-2's pit.
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests : GameTest
{
	static GameObject[] Pipes { get { return Engine.Objects.Where(o => o.name == "SteamPipe").ToArray(); } }

	[Fact]
	public void EffectsShowOnTheTitleAndThroughLevel1_1()
	{
		Screen.width = 960; Screen.height = 540;
		Load("TitleMenu");
		Run(0.1f);
		Assert.Equal(1.17f, Find("TitleWipe").transform.localScale.x, 2);
		Assert.Null(Find("Highlight_Continue"));

		PlayerPrefs.SetFloat("FogOn", 1);
		Load("Level1-1");
		Transform player = Find("Player").transform, cam = Camera.main.transform;
		Assert.Equal(new[] { 0, 0.3, 0.6 }, Pipes.Select(p => System.Math.Round(p.animation["Sway"].normalizedTime, 3)));
		Run(0.3f);
		// The bucket's debris rests asleep where it was loaded.
		Assert.Equal(-40f, Find("RobotoPart0(Clone)").transform.position.y);
		Material[] exhaust = Find("Exhaust").renderer.materials;
		Assert.NotEqual(Vector2.zero, exhaust[0].mainTextureOffset);
		Assert.Equal(exhaust[0].mainTextureOffset, exhaust[1].mainTextureOffset);
		Assert.Equal(1 + Mathf.PingPong(Time.time, 0.25f) * 0.5f, Find("ExhaustHover").transform.localScale.x, 3);
		Assert.NotEqual(0f, Find("Sky").renderer.sharedMaterial.mainTextureOffset.x);
		Assert.Same(cam, Find("Sky").transform.parent);
		Assert.NotEqual(Vector2.zero, Find("HoverBoard").renderer.sharedMaterial.GetTextureOffset("_Reflect"));
		Assert.NotEqual(Color.white, Find("EnergyBall").renderer.material.color);
		Assert.True(Get<Renderer>("Fog").enabled && Find("FogParticles") != null);
		Assert.Contains("Group (20, 40, 0, 20)", GUI.Drawn);
		Assert.Equal(2, GUI.Drawn.Count(l => l == "Group (20, 65, 60, 20)"));
		Quaternion valve = Pipes[0].transform.Find("Valve").rotation;

		Input.Press(KeyCode.RightArrow);
		Assert.True(RunUntil(() => Count("CollectFX(Clone)") > 0, 2));
		GameObject burst = Find("CollectFX(Clone)");
		Assert.True(burst.particleEmitter.emit);
		Assert.Equal(((int)player.rigidbody.velocity.magnitude).ToString(), Get<TextMesh>("Speedometer").text);
		Assert.True(RunUntil(() => !Pipes[0].renderer.isVisible, 3));
		Assert.True(burst == null && Count("RobotoPart0(Clone)") == 0);
		// Out of view, the first pipe's flow, steam, valve and sway stop where they were.
		Assert.False(Pipes[0].GetComponent<ScrollUVs>().enabled || Pipes[0].transform.Find("Steam").particleEmitter.emit);
		Assert.NotEqual(valve, Pipes[0].transform.Find("Valve").rotation);
		Assert.False(Pipes[0].transform.Find("Valve").GetComponent<Rotate>().enabled);
		Assert.NotEqual(0f, Pipes[0].GetComponent<AnimationDelay>().delay);
		Assert.InRange(Find("Fog").transform.position.x - cam.position.x, -5, 5);
		Assert.InRange(Find("Roboto_Head").renderer.materials[0].mainTextureOffset.x - cam.position.x * 0.5f, -0.5f, 0.5f);

		// A landing throws sparks that go once out of view; turned back, the robot stays on the play plane.
		Input.Press(KeyCode.Space);
		Run(0.2f);
		Input.Release(KeyCode.Space);
		Assert.True(RunUntil(() => Count("SparkRB(Clone)") > 0, 2));
		Input.Release(KeyCode.RightArrow);
		Input.Press(KeyCode.LeftArrow);
		Assert.True(RunUntil(() => Count("SparkRB(Clone)") == 0, 3));
		// Back in view, the first pipe works again.
		Assert.True(RunUntil(() => Pipes[0].renderer.isVisible && Pipes[0].transform.Find("Valve").renderer.isVisible, 3));
		Input.Release(KeyCode.LeftArrow);
		Assert.True(Pipes[0].GetComponent<ScrollUVs>().enabled && Pipes[0].transform.Find("Steam").particleEmitter.emit && Pipes[0].transform.Find("Valve").GetComponent<Rotate>().enabled);
		Assert.Equal(0f, player.position.z);

		// Restarted at Level1-2's checkpoint, the robot rides into the pit: the death blast fades
		// before LevelEnd, the debris flies.
		PlayerControl.Halfway = true;
		Load("Level1-2");
		Input.Press(KeyCode.RightArrow);
		Assert.True(RunUntil(() => Count("PlayerDeathFX(Clone)") > 0, 3));
		Vector3 part = Find("RobotoPart0(Clone)").transform.position;
		Assert.True(RunUntil(() => Count("PlayerDeathFX(Clone)") == 0, 1.6f));
		Assert.Equal("Level1-2", Application.loadedLevelName);
		Assert.NotEqual(part, Find("RobotoPart0(Clone)").transform.position);
		Assert.Empty(Errors);
	}

	[Fact]
	public void UnchosenTheFogIsOffOnTheDesktopAndOnOnAndroid()
	{
		Load("Level1-1");
		Run(0.1f);
		Assert.False(Get<Renderer>("Fog").enabled || Find("FogParticles") != null);
		Application.platform = RuntimePlatform.Android;
		Load("Level1-1");
		Run(0.1f);
		Assert.True(Get<Renderer>("Fog").enabled && Find("FogParticles") != null);
		Assert.Empty(Errors);
	}
}
