// The start: does the host's part that Unity plays for the game. It registers the scene loaders,
// runs the once-at-start settings, loads the first scene, then runs frames while it feeds Input
// from lines typed on standard input, and prints what the game logs, each level it loads, what
// OnGUI drew and the texts on screen.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program
{
	const string Help = "commands: run N | press KEY | release KEY | tap KEY | click X Y | hold X Y | letgo | touch ID X Y | untouch ID | keypad 1|0 | background 1|0 | gui | load SCENE | quit";

	public static void Main(string[] args)
	{
		string scene = "TitleMenu";
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--platform") Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[++i], true);
			else if (args[i] == "--screen") { string[] wh = args[++i].Split('x'); Screen.width = int.Parse(wh[0]); Screen.height = int.Parse(wh[1]); }
			else scene = args[i];
		}
		Scenes.Register();
		// The player has signed in to the leaderboard service and approved it.
		OpenFeint.hasUserApprovedFeint = OpenFeintFacade.SignedIn = true;
		Engine.LevelLoading = name => Console.WriteLine("== level " + name);
		Engine.Build(Scenes.GameStart);
		Engine.LoadLevelNow(scene);
		Console.WriteLine(Help);
		string shown = "", written = "";
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			switch (w[0])
			{
				case "run": Engine.Frame(w.Length > 1 ? int.Parse(w[1]) : 1); break;
				case "press": Input.Press(Key(w[1])); break;
				case "release": Input.Release(Key(w[1])); break;
				case "tap": Input.Press(Key(w[1])); Engine.Frame(); Input.Release(Key(w[1])); Engine.Frame(); break;
				case "click": Input.Click(float.Parse(w[1]), Screen.height - float.Parse(w[2])); Engine.Frame(); break;
				case "hold": Input.mousePosition = new Vector3(float.Parse(w[1]), Screen.height - float.Parse(w[2]), 0); Input.mouseHeld = true; break;
				case "letgo": Input.mouseHeld = false; break;
				case "touch": Touch(int.Parse(w[1]), float.Parse(w[2]), float.Parse(w[3])); break;
				case "untouch": Untouch(int.Parse(w[1])); break;
				case "keypad": Keypad(int.Parse(w[1])); break;
				case "background": Engine.SendToAll("OnApplicationPause", w[1] == "1"); break;
				case "gui": shown = written = ""; break;
				case "load": Engine.LoadLevelNow(string.Join(" ", w.Skip(1))); break;
				case "quit": return;
				default: Console.WriteLine(Help); continue;
			}
			string drawn = string.Join("\n", GUI.Drawn);
			if (drawn != shown) { Console.WriteLine("-- gui (x, y from the top left):\n" + drawn); shown = drawn; }
			string texts = string.Join("\n", Texts());
			if (texts != written) { Console.WriteLine("-- texts (object: text):\n" + texts); written = texts; }
		}
	}

	/// <summary>The texts a screen would show: each active object's TextMesh (when its renderer, if any, is on) or enabled GUIText.</summary>
	static IEnumerable<string> Texts()
	{
		foreach (GameObject go in Engine.Objects)
		{
			if (!go.active) continue;
			TextMesh mesh = go.GetComponent<TextMesh>();
			GUIText gui = go.GetComponent<GUIText>();
			string text = mesh != null && (go.renderer == null || go.renderer.enabled) ? mesh.text : gui != null && gui.enabled ? gui.text : "";
			if (!string.IsNullOrEmpty(text)) yield return go.name + ": " + text.Replace("\n", "\\n");
		}
	}

	static KeyCode Key(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name, true); }

	/// <summary>A finger down or moved at screen pixel (x, y), y from the bottom as touches have it.</summary>
	static void Touch(int id, float x, float y)
	{
		int i = Input.Touches.FindIndex(t => t.fingerId == id);
		var touch = new Touch { fingerId = id, position = new Vector2(x, y), phase = i < 0 ? TouchPhase.Began : TouchPhase.Moved };
		if (i < 0) Input.Touches.Add(touch); else Input.Touches[i] = touch;
	}

	/// <summary>The Xperia Play's keypad slid open (1) or shut (0), as the device's plugin reports it to the scene's DevicePrefs.</summary>
	static void Keypad(int open)
	{
		PlayerPrefs.SetInt("SonyEricssonDevice", 1);
		GameObject.Find("RunTimeScripts")?.SendMessage("XperiaPlayInputDetect", (object)open);
	}

	static void Untouch(int id)
	{
		int i = Input.Touches.FindIndex(t => t.fingerId == id);
		if (i >= 0) { Touch t = Input.Touches[i]; t.phase = TouchPhase.Ended; Input.Touches[i] = t; }
	}
}
