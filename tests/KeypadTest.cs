// The Xperia Play keypad on Android: with the keypad open, the d-pad moves the title's highlight
// and the keys enter the menus' buttons; closed again, the keys do nothing.
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the menus on Android with key taps alone, with the keypad marked visible in PlayerPrefs.
/// The constructor runs after the base one, so its platform and prefs replace the desktop defaults
/// before any test loads a scene. Each test loads a screen, taps keys through the base's Tap
/// helper, and checks the loaded scene, the highlights or the saved prefs.
/// </summary>
public class KeypadTest : GameTest
{
	public KeypadTest()
	{
		Application.platform = RuntimePlatform.Android;
		PlayerPrefs.SetInt("SonyEricssonDevice", 1);
		PlayerPrefs.SetInt("KeyPadVisible", 1);
	}

	/// <summary>
	/// Find's result is used directly, so this throws when no object named Highlight_ plus the
	/// button exists.
	/// </summary>
	static bool Lit(string button) { return Find("Highlight_" + button).renderer.enabled; }

	[Fact]
	public void KeysMoveTheHighlightAndEnterTheMenus()
	{
		Load("TitleMenu");
		Run(0.1f);
		Assert.True(Lit("Continue"));
		// Left from Continue lands on Options, and the highlight leaves Continue.
		Tap(KeyCode.LeftArrow, 0.02f);
		Assert.True(Lit("Options"));
		Assert.False(Lit("Continue"));
		Tap(KeyCode.Return);
		Assert.Equal("Options", Application.loadedLevelName);
		Tap(KeyCode.Menu);
		Assert.Equal("TitleMenu", Application.loadedLevelName);

		TutorialScreen.ScreenPosition = 0;
		Load("HowToPlay");
		Run(0.1f);
		// Right shift steps the page forward and left arrow steps it back; each tap waits 1.1 s
		// before the page index is read.
		Tap(KeyCode.RightShift, 1.1f);
		Assert.Equal(1, TutorialScreen.ScreenPosition);
		Tap(KeyCode.LeftArrow, 1.1f);
		Assert.Equal(0, TutorialScreen.ScreenPosition);

		// 3725 s is 1 h 2 min 5 s; Return on Stats must bring it to 0.
		PlayerPrefs.SetInt("TotalTimePlayed", 3725);
		Load("Stats");
		Run(0.1f);
		Tap(KeyCode.Return);
		Assert.Equal(0, PlayerPrefs.GetInt("TotalTimePlayed"));
		Tap(KeyCode.Menu);
		Assert.Equal("TitleMenu", Application.loadedLevelName);
		Assert.Empty(Errors);
	}

	[Fact]
	public void KeypadClosedAgainHidesTheHighlightAndIgnoresTheKeys()
	{
		Load("TitleMenu");
		Run(0.1f);
		// The boxed 0 tells the scene the keypad is closed; the highlight then hides,
		// KeyPadVisible is saved as 0, and Return and Menu change nothing.
		Find("RunTimeScripts").SendMessage("XperiaPlayInputDetect", (object)0);
		Run(0.1f);
		Assert.False(Lit("Continue"));
		Assert.Equal(0, PlayerPrefs.GetInt("KeyPadVisible"));
		Tap(KeyCode.Return);
		Assert.Equal("TitleMenu", Application.loadedLevelName);
		Load("Options");
		Run(0.1f);
		Tap(KeyCode.Menu);
		Assert.Equal("Options", Application.loadedLevelName);
	}

	[Fact]
	public void BackKeyQuitsExceptOnTheTitle()
	{
		Load("TitleMenu");
		// Quitting is seen only as an Application.Quit line in the debug log.
		Tap(KeyCode.Escape);
		Assert.DoesNotContain("Application.Quit", Debug.Logged);
		Load("Options");
		Tap(KeyCode.Escape);
		Assert.Contains("Application.Quit", Debug.Logged);
	}
}
