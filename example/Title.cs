// The title menu scene: the wipe whose clip events turn the menu's GUI on, the new game, menu and
// dashboard buttons, and the scene's settings objects; and the settings that run once as the game
// starts.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The main camera with the music; MusicController takes GetAudioTime on it.</summary>
	public static GameObject MainCamera(float x, float y, float z, bool playOnStart)
	{
		GameObject cam = Obj("Main Camera", null, x, y, z, "MainCamera");
		Add<Camera>(cam);
		Add<AudioSource>(cam, a => { a.clip = Sound("Music", 120f); a.loop = true; a.playOnAwake = !playOnStart; });
		Add<MusicController>(cam, m => { m.PlayOnStart = playOnStart; m.ContinueSound = true; });
		return cam;
	}

	/// <summary>A NavButton at percent x, y of the screen, with its click sound.</summary>
	public static NavButton Nav(string label, string levelToLoad, int x, int y, System.Action<NavButton> set = null)
	{
		GameObject go = Obj("NavButton_" + label);
		Add<AudioSource>(go, a => { a.clip = Sound("Click", 0.2f); a.playOnAwake = false; });
		return Add<NavButton>(go, b =>
		{
			b.buttonName = label; b.levelToLoad = levelToLoad; b.percentageX = x; b.percentageY = y; b.size = new Vector2(250, 60);
			b.customBarBG = Style(label); b.customActive = Style(label + "Active");
			set?.Invoke(b);
		});
	}

	/// <summary>The once-at-start settings, kept across loads: GamePrefs (the default music volume, the
	/// frame-rate flag), then FrameRate, which reads the flag in its Awake.</summary>
	public static void GameStart()
	{
		GameObject settings = Obj("GamePrefs");
		Add<GamePrefs>(settings, g => { g.MusicVolume = 0.8f; g.FPS = false; });
		GameObject fps = Obj("FPS");
		Add<FrameRate>(fps, f => f.Display = Add<TextMesh>(fps));
		Object.DontDestroyOnLoad(settings);
		Object.DontDestroyOnLoad(fps);
	}

	static void TitleMenu()
	{
		GameObject cam = MainCamera(0, 0, -10, false);
		Add<BlackOverlay>(cam, b => b.OverlayTexture = Tex("Black"));
		GameObject settings = Obj("RunTimeScripts");
		Add<ResetPlayerData>(settings);
		Add<DevicePrefs>(settings, d => { d.TitleScreen = true; d.GameplayLevel = false; });
		// The Android leaderboard bridge keeps itself across loads; a copy from a later visit removes itself.
		Add<OpenFeintAndroid>(Obj("AndroidOpenFeint"));

		// The title wipe: after its intro the clip's events turn the GUI on for the buttons.
		GameObject title = Obj("TitleWipe", null, 0, 0, 5);
		Look(title);
		Animation anim = Clips(title, "TitleAnimIntro", "TitleAnim");
		anim["TitleAnim"].wrapMode = WrapMode.Loop;
		Event(anim, "TitleAnimIntro", 0.8f, "guiOnEvent", 0);
		Event(anim, "TitleAnimIntro", 1f, "TitleAnimation2");
		Add<AnimationEvents>(title);
		Add<AdjustAspectRatio>(title);

		GameObject newGame = Obj("NewGameButton");
		Add<NewGameButton>(newGame, b =>
		{
			b.buttonName = "New Game"; b.levelToLoad = "LevelSelect_W"; b.percentageX = 10; b.percentageY = 40; b.size = new Vector2(250, 60);
			b.ID = 0; b.customBarBG = Style("NewGame");
		});
		NavButton[] menu =
		{
			Nav("Continue", "LevelSelect_W", 10, 55), Nav("Options", "Options", 10, 70), Nav("Stats", "Stats", 10, 85),
			Nav("How To Play", "HowToPlay", 60, 55), Nav("Credits", "Credits", 60, 70), Nav("Intro", "", 60, 85, b => b.PlayIntroVideo = true),
		};
		Add<StartGame>(Obj("StartGame"));
		// The leaderboard service's dashboard, below the menu.
		LeaderButton("Button_OpenFeint", GUICamera(), 0, -4.5f, b => b.IsOpenFeint = true);

		// The Xperia Play keypad's menu focus: the d-pad moves the highlight, Jump or Return enters.
		GameObject keys = Obj("ButtonController");
		Add<AudioSource>(keys, a => a.playOnAwake = false);
		Add<ButtonController>(keys, c =>
		{
			c.ButtonSound = Sound("Click", 0.2f);
			c.Button = System.Array.ConvertAll(menu, b => b.gameObject);
			c.ButtonHighlight = System.Array.ConvertAll(menu, b => { GameObject h = Obj("Highlight_" + b.buttonName, b.gameObject); Look(h); return h; });
		});
		// The keypad's highlights are Android's alone: elsewhere DeviceFilter turns them off.
		foreach (GameObject h in keys.GetComponent<ButtonController>().ButtonHighlight) Add<DeviceFilter>(h, d => d.type = DeviceType.Android);
	}
}
