// The menu screens the title's buttons lead to (options, stats, how to play, credits), the old
// level list that StartGame and the level-end buttons load, and the loading splash before a level.
using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>A NavButton under the object name the scripts look up.</summary>
	static NavButton Nav(string name, string label, string levelToLoad, int x, int y, Action<NavButton> set = null)
	{
		NavButton b = Nav(label, levelToLoad, x, y, set);
		b.gameObject.name = name;
		return b;
	}

	/// <summary>The settings object of a menu screen: DevicePrefs with the screen's flag set.</summary>
	static DevicePrefs MenuPrefs(Action<DevicePrefs> set)
	{
		return Add<DevicePrefs>(Obj("RunTimeScripts"), d => { d.GameplayLevel = false; set(d); });
	}

	/// <summary>The main camera of the 3D menus, looking back along -z, so a button's world max corner is its screen top left.</summary>
	static Camera MenuCamera()
	{
		GameObject cam = MainCamera(0, 0, 10, false);
		cam.transform.rotation = Quaternion.Euler(0, 180, 0);
		return cam.GetComponent<Camera>();
	}

	/// <summary>A 3D ImageButton at world x, y, seen through the camera; only the flags set act.</summary>
	static ImageButton Img(string name, Camera cam, float x, float y, Action<ImageButton> set)
	{
		GameObject go = Obj(name, null, x, y, 0);
		go.transform.localScale = new Vector3(1.5f, 1f, 0f);
		Look(go);
		Add<AudioSource>(go, a => { a.clip = Sound("Click", 0.2f); a.playOnAwake = false; });
		return Add<ImageButton>(go, b =>
		{
			b.GUIcamera = cam; b.IsLevelLoadButton = false; b.customButton = Style(name); b.customActive = Style(name + "Active");
			b.OnTexture = Tex(name + "On"); b.OffTexture = Tex(name + "Off");
			set(b);
		});
	}

	/// <summary>A row of SoundIndicators, one a level of the saved value, under their manager.</summary>
	static void Indicators(GameObject manager, float y, string pref, params float[] levels)
	{
		for (int i = 0; i < levels.Length; i++)
		{
			GameObject go = Obj(pref + "_" + i, manager, i * 0.6f, y, 0);
			Look(go);
			float level = levels[i];
			Add<SoundIndicator>(go, s => { s.VolumeAssignment = level; s.PrefName = pref; s.OnTexture = Tex("IndicatorOn"); s.OffTexture = Tex("IndicatorOff"); });
		}
	}

	static TextMesh Text(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		return Add<TextMesh>(Obj(name, parent, x, y, 0));
	}

	static void Options()
	{
		Camera cam = MenuCamera();
		MenuPrefs(d => d.OptionsScreen = true);
		Nav("GUI_ButtonBack", "Back", "", 5, 95, b => b.UseBackPref = true);

		GameObject music = Obj("Indicator_MusicManager", null, -3, 4, 0);
		Add<SoundIndicatorManager>(music);
		Indicators(music, 0, "MusicVolume", 0.2f, 0.4f, 0.6f, 0.8f, 1f);
		Img("Button_MusicDown", cam, 5, 4, b => { b.IsMusicVolumeButton = true; b.VolumeAdjustSide = -1; });
		Img("Button_MusicUp", cam, -6, 4, b => { b.IsMusicVolumeButton = true; b.VolumeAdjustSide = 1; });

		// The thumbstick's and the camera distance's rows share one manager.
		GameObject stick = Obj("Indicator_ThumbstickButtonManager", null, -3, 2, 0);
		Add<SoundIndicatorManager>(stick);
		Indicators(stick, 0, "ThumbstickMovement", 0.1f, 0.2f, 0.3f, 0.4f, 0.5f);
		Indicators(stick, -2, "CameraDistance", 0.9f, 0.95f, 1f);
		Img("Button_ThumbstickDown", cam, 5, 2, b => { b.IsThumbstickButton = true; b.VolumeAdjustSide = -1; });
		Img("Button_ThumbstickUp", cam, -6, 2, b => { b.IsThumbstickButton = true; b.VolumeAdjustSide = 1; });
		Img("Button_CameraNear", cam, 5, 0, b => { b.isCameraDistance = true; b.VolumeAdjustSide = -1; });
		Img("Button_CameraFar", cam, -6, 0, b => { b.isCameraDistance = true; b.VolumeAdjustSide = 1; });

		Img("Button_Fog", cam, 5, -2, b => b.isFogButton = true);
		Img("Button_Joystick", cam, 3, -2, b => b.isButtonControls = true);
		Img("Button_Visible", cam, 1, -2, b => b.IsButtonsVisibleButton = true);
		Img("Button_Link", cam, -1, -2, b => { b.IsLinkButton = true; b.URL = "http://www.example.com"; });
		Img("Button_Quit", cam, -3, -2, b => b.isExit = true);

		// Gun i's button selects CurrentGun i when the gun is owned; the indicator marks the choice.
		Look(Obj("Indicator_Gun", null, 0, -4, -40));
		string[] guns = { "Gun", "Laser", "Shotgun", "DoubleLaser", "Bazooka" };
		for (int i = 0; i < guns.Length; i++)
		{
			int gun = i;
			Img("Button_" + guns[i], cam, 5 - 2.5f * i, -4, b => { b.IsWeaponButton = true; b.WeaponName = guns[gun]; b.VolumeAdjustSide = gun; });
		}
	}

	static void Stats()
	{
		MainCamera(0, 0, -10, false);
		MenuPrefs(d => d.StatsScreen = true);
		Add<TextPrefsAssign>(Text("Text_TimePlayed").gameObject, t => { t.GuiText = t.GetComponent<TextMesh>(); t.PrefName = "TotalTimePlayed"; t.DisplayAsTime = true; });
		Add<TextPrefsAssign>(Text("Text_EnemiesDestroyed").gameObject, t => { t.GuiText = t.GetComponent<TextMesh>(); t.PrefName = "TotalEnemiesDestroyed"; });
		Add<TextPrefsAssign>(Text("Text_Attempts").gameObject, t => { t.GuiText = t.GetComponent<TextMesh>(); t.PrefName = "TotalAttempts"; });
		Add<TextPrefsAssign>(Text("Text_TotalScore").gameObject, t => { t.GuiText = t.GetComponent<TextMesh>(); t.PrefName = "PlayerPoints"; });
		Nav("GUI_ButtonBack", "Back", "", 5, 95, b => b.UseBackPref = true);
		// Erasing writes the starting save again (ResetPlayerData takes NewGameSetUp) and reopens the stats.
		NavButton erase = Nav("GUI_ButtonErase", "Erase", "Stats", 60, 95, b => b.NewGame = true);
		Add<ResetPlayerData>(erase.gameObject);
	}

	static void HowToPlay()
	{
		Camera cam = MenuCamera();
		Add<BlackOverlay>(cam.gameObject, b => b.OverlayTexture = Tex("Black"));
		MenuPrefs(d => d.HowToScreen = true);
		Add<LocalizeText>(Text("Text_HowToPlay", null, 0, 5).gameObject, t => { t.TextObject = t.GetComponent<TextMesh>(); t.StringID = "HOWTOPLAY"; t.DE = 0.8f; t.FR = 0.9f; });
		// The page shows the tutorial picture that the next and previous buttons step to.
		GameObject page = Obj("TutorialPage", null, 0, 1, 0);
		Look(page);
		Add<TutorialScreen>(page, t => { t.Screens = new Texture[6]; for (int i = 0; i < 6; i++) t.Screens[i] = Tex("HowTo" + i); });
		Add<LocalizeHideAsian>(Text("Text_PageCaption", null, 0, -2).gameObject);
		Nav("GUI_ButtonBack", "Back", "", 5, 95, b => b.UseBackPref = true);
		Img("Button_MusicDown", cam, 6, -4, b => { b.IsTutorialButton = true; b.VolumeAdjustSide = -1; });
		Img("Button_MusicUp", cam, -6, -4, b => { b.IsTutorialButton = true; b.VolumeAdjustSide = 1; });
		Img("Button_Play", cam, 0, -4, b => { b.IsLevelLoadButton = true; b.LevelToLoad = "LevelSelect_W"; b.UseLoadingScreen = true; });
	}

	static void Credits()
	{
		MainCamera(0, 0, -10, false);
		MenuPrefs(d => d.CreditsScreen = true);
		Add<PlayVideo>(Obj("Video"), v => v.VideoName = "Final_Credits.mp4");
		Add<LanguageCurrent>(Obj("LanguageReadout"));
		Nav("GUI_ButtonTitle", "Title", "TitleMenu", 5, 95);
		Nav("GUI_ButtonVideo", "Intro", "", 60, 95, b => b.PlayIntroVideo = true);
	}

	/// <summary>The level list: a SelectLevel button a level, each going through the splash.</summary>
	static void LevelSelect()
	{
		MainCamera(0, 0, -10, false);
		string[] levels = { "Level1-1", "Level1-2", "Level1-3" };
		for (int i = 0; i < levels.Length; i++)
		{
			string level = levels[i];
			float y = 40 + 30 * i;
			Add<SelectLevel>(Obj("SelectLevel_" + level), s => { s.selectedLevel = level; s.pos = new Vector2(20, y); });
		}
	}

	/// <summary>The loading splash: the level's name, a tip, then the intro once and the level itself.</summary>
	static void LevelSplash()
	{
		Add<Camera>(Obj("Main Camera", null, 0, 0, -10, "MainCamera"));
		Add<LevelSplashName>(Text("Text_LevelName", null, 0, 2).gameObject, n => n.GUItext = n.GetComponent<TextMesh>());
		Add<LocalizeHideAsian>(Text("Text_Loading", null, 0, -3).gameObject);
		TextMesh tip = Text("Text_Tip", null, 0, -1);
		tip.text = "TIP";
		Add<RandomText>(tip.gameObject, r => r.TextMessage = new[] { "Hold jump to hover", "Jump onto walls to skate up them", "Collect every gear to open the exit" });
		Add<levelsplashload>(Obj("LevelSplash"));
	}
}
