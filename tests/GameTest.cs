// The base of the tests: a fresh engine stand-in with the example's scene loaders, as the start
// builds it, and the few steps a player takes (run, press, click a drawn button).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	protected GameTest()
	{
		Engine.Reset();
		Debug.Output = null;
		Application.platform = RuntimePlatform.WindowsPlayer;
		Screen.width = 480; Screen.height = 320;
		PlayerControl.Halfway = false;
		OpenFeint.hasUserApprovedFeint = OpenFeintFacade.SignedIn = true;
		Scenes.Register();
	}

	protected static void Load(string scene) { Engine.LoadLevelNow(scene); }
	protected static void Run(float seconds) { Engine.Frame(Math.Max(1, (int)Math.Round(seconds / Engine.FrameTime))); }
	/// <summary>Runs frames until the condition holds or the seconds run out; true when it held.</summary>
	protected static bool RunUntil(Func<bool> done, float seconds)
	{
		for (float t = 0; t < seconds && !done(); t += Engine.FrameTime) Engine.Frame();
		return done();
	}
	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	protected static GameObject Robot { get { return Find("Player"); } }
	protected static float Energy { get { return Find("PlayerEnergy").transform.localScale.x; } }
	protected static int Count(string name) { return Engine.Objects.Count(o => o.name == name); }
	protected static bool Shown(string label) { return GUI.Drawn.Any(l => l.Contains(label)); }
	protected static void Tap(KeyCode key, float seconds = 0.3f) { Input.Press(key); Run(0.1f); Input.Release(key); Run(seconds); }

	/// <summary>Puts the robot down at rest at x, y, with the camera there, so it is not held inside the borders it left.</summary>
	protected static void Put(float x, float y = 2)
	{
		Camera.main.transform.position = new Vector3(x - 15, 10, 40);
		Engine.Frame();
		Robot.transform.position = new Vector3(x, y, 0);
		Robot.rigidbody.velocity = Vector3.zero;
	}

	protected static IEnumerable<string> Errors { get { return Debug.Logged.Where(l => l.StartsWith("Error") || l.StartsWith("Exception")); } }

	/// <summary>Clicks the centre of the first button drawn last frame whose line holds the text, then runs a frame.</summary>
	protected static void Click(string text)
	{
		string line = GUI.Drawn.First(l => l.Contains("Button") && l.Contains(text));
		Match m = Regex.Match(line, @"\(([-\d.E]+), ([-\d.E]+), ([-\d.E]+), ([-\d.E]+)\)");
		float x = float.Parse(m.Groups[1].Value) + float.Parse(m.Groups[3].Value) / 2, y = float.Parse(m.Groups[2].Value) + float.Parse(m.Groups[4].Value) / 2;
		Input.Click(x, Screen.height - y);
		Engine.Frame();
	}
}
