// The host's scene loaders. Scenes are engine data, not files: each loader creates the objects,
// names, tags, parents, components and inspector values that the scripts look up, and the
// prefabs that Resources.Load and inspector fields hand out. Missing art is a blank placeholder.
using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Registers every loader; the order is the build's level index.</summary>
	public static void Register()
	{
		// The project's layer matrix: dropped coins do not meet each other; the player's shots pass
		// the robot and coins; pickups, doors, a boss's gate and the triggers the robot sets off
		// meet the robot alone, and mini-game targets the shots alone.
		Physics.IgnoreLayerCollision(CoinLayer, CoinLayer);
		Physics.IgnoreLayerCollision(ShotLayer, PlayerLayer);
		Physics.IgnoreLayerCollision(ShotLayer, CoinLayer);
		MeetsOnly(PlayerOnlyLayer, PlayerLayer);
		MeetsOnly(TargetLayer, ShotLayer);
		// The project's input settings: the buttons the scripts read.
		Input.Buttons["Jump"] = KeyCode.Space;
		Input.Buttons["Button1"] = KeyCode.Mouse0;
		Engine.AddScene("TitleMenu", TitleMenu);
		Engine.AddScene("LevelSelect_W1", LevelSelect_W1);
		Engine.AddScene("LevelSelect_W2", LevelSelect_W2);
		Engine.AddScene("LevelSelect_W3", LevelSelect_W3);
		Engine.AddScene("SKATE SHOP", Shop);
		Engine.AddScene("Level1-1", Level1_1);
		Engine.AddScene("Level1-2", Level1_2);
		Engine.AddScene("Level1-3", Level1_3);
		Engine.AddScene("Level0-1", Level0_1);
		Engine.AddScene("Level0-2", Level0_2);
		Engine.AddScene("Level0-3", Level0_3);
		Engine.AddScene("LevelEnd", LevelEnd);
		Engine.AddScene("LevelEnd_Invaders", LevelEnd_Invaders);
		Engine.AddScene("LevelEnd_Rings", LevelEnd_Rings);
		Engine.AddScene("LevelEnd_Range", LevelEnd_Range);
		Engine.AddScene("OFTest", OFTest);
		Engine.AddScene("Options", Options);
		Engine.AddScene("Stats", Stats);
		Engine.AddScene("HowToPlay", HowToPlay);
		Engine.AddScene("Credits", Credits);
		Engine.AddScene("LevelSelect", LevelSelect);
		Engine.AddScene("LevelSplash", LevelSplash);
		Engine.AddScene("Level1-10", Level1_10);
		Engine.AddScene("Level2-10", Level2_10);
		Engine.AddScene("Level3-10", Level3_10);
	}

	public const int PlayerLayer = 8, CoinLayer = 9, TargetLayer = 10, PlayerOnlyLayer = 11, ShotLayer = 12;

	/// <summary>Sets the layer matrix so that the layer meets the other one alone.</summary>
	static void MeetsOnly(int layer, int other)
	{
		for (int l = 0; l < 32; l++) if (l != other) Physics.IgnoreLayerCollision(layer, l);
	}

	/// <summary>A scene object, optionally under a parent, at a local position, with a tag.</summary>
	public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = null)
	{
		var go = new GameObject(name);
		if (parent != null) { go.transform.parent = parent.transform; go.transform.localRotation = Quaternion.identity; }
		go.transform.localPosition = new Vector3(x, y, z);
		if (tag != null) go.tag = tag;
		return go;
	}

	/// <summary>Adds a component and sets its inspector values.</summary>
	public static T Add<T>(GameObject go, Action<T> set = null) where T : Component
	{
		T c = go.AddComponent<T>();
		set?.Invoke(c);
		return c;
	}

	/// <summary>A box collider of the given size; a trigger when asked.</summary>
	public static BoxCollider Box(GameObject go, float w, float h, float d = 10, bool trigger = false)
	{
		return Add<BoxCollider>(go, b => { b.size = new Vector3(w, h, d); b.isTrigger = trigger; });
	}

	/// <summary>Adds the named clips to the object's Animation (creating it), each one second long unless given.</summary>
	public static Animation Clips(GameObject go, params string[] names)
	{
		Animation a = go.GetComponent<Animation>() ?? go.AddComponent<Animation>();
		foreach (string n in names) a.AddClip(new AnimationClip(n, 1f), n);
		return a;
	}

	/// <summary>An event on a clip, as the engine's clip data would hold it.</summary>
	public static void Event(Animation a, string clip, float time, string function, int intParameter = 0, string stringParameter = "")
	{
		a[clip].clip.AddEvent(new AnimationEvent { time = time, functionName = function, intParameter = intParameter, stringParameter = stringParameter });
	}

	public static Texture2D Tex(string name) { return new Texture2D { name = name }; }
	public static Material Mat(string name) { return new Material { name = name }; }
	public static AudioClip Sound(string name, float length = 1f) { return new AudioClip(name, length); }
	public static GUIStyle Style(string name) { return new GUIStyle(name); }

	/// <summary>A renderer with the given number of blank materials.</summary>
	public static Renderer Look(GameObject go, int materials = 1)
	{
		var r = go.AddComponent<MeshRenderer>();
		r.sharedMaterials = new Material[materials];
		for (int i = 0; i < materials; i++) r.sharedMaterials[i] = Mat(go.name + i);
		return r;
	}
}
