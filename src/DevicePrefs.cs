/*
 * Adapts the game to the device. On iPhone it turns off keyboard autorotation. On Android it quits
 * on Escape, and on a device flagged in PlayerPrefs as Sony Ericsson it drives menu and gameplay
 * buttons from the hardware keypad. Inspector flags say which screen this scene is; Start uses
 * them through InitializeSonyEricssonButtons to cache named scene objects, then
 * XperiaPlayInputDetect applies the saved keypad state. Each Update then calls XperiaPlayInput,
 * which turns key releases into SendMessage calls on the cached objects. Keypad state is shared
 * through the static XperiaPlayKeypad flag and the PlayerPrefs key "KeyPadVisible".
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class DevicePrefs : MonoBehaviour
{

	/// <summary>
	/// Screen flags are set per scene in the inspector. XperiaPlayInput tests the menu flags in a
	/// fixed order, so the first true one picks the key mapping, while GameplayLevel gates the
	/// touch-control switching in XperiaPlayInputDetect.
	/// </summary>
	public bool GameplayLevel = true;

	public bool LevelEndScreen;

	public bool LevelFinishScreen;

	public bool TitleScreen;

	public bool ShopScreen;

	public bool CreditsScreen;

	public bool StatsScreen;

	public bool HowToScreen;

	public bool OptionsScreen;

	public bool NewGameScreen;

	public bool WinGameScreen;

	private GUITexture JoystickOverlay;

	private GameObject ActionTouchPad;

	private GameObject JumpTouchPad;

	private GameObject ThumbStick;

	private GameObject ThumbPadR;

	private GameObject ThumbPadL;

	private GameObject PauseButton;

	private GameObject LevelSelectBackButton;

	private GameObject LevelSelectNext;

	private GameObject LevelSelectPrevious;

	private int weaponSelectDirection;

	private float dpadValue;

	private bool HighlightActive = true;

	/// <summary>
	/// LevelEndNext and LevelEndTryAgain are generic slots that each screen fills with its own
	/// primary and secondary buttons, e.g. GUI_ButtonBack and GUI_ButtonErase on the stats screen.
	/// </summary>
	private GameObject LevelEndNext;

	private GameObject LevelEndTryAgain;

	private GameObject RuntimeScripts;

	private GameObject ExitButton;

	private bool TutorialLevel;

	private GameObject TutorialObject;

	/// <summary>
	/// Earliest Time.time at which the d-pad may send another step; it advances by 0.25 seconds per
	/// step, which throttles a held d-pad.
	/// </summary>
	private float nextFire;

	private int KeyPad;

	/// <summary>
	/// Static so other scripts can see whether keypad input is on; each Android Start resets it to
	/// false before the saved state is applied.
	/// </summary>
	public static bool XperiaPlayKeypad;

	public static bool sonyEriccssonDevice;

	/// <summary>
	/// On Android the keypad setup runs only when PlayerPrefs "SonyEricssonDevice" is 1, and the
	/// objects must be looked up before XperiaPlayInputDetect sends messages to them.
	/// </summary>
	public virtual void Start()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			iPhoneKeyboard.autorotateToPortrait = false;
			iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
			iPhoneKeyboard.autorotateToLandscapeLeft = false;
			iPhoneKeyboard.autorotateToLandscapeRight = false;
		}
		Screen.sleepTimeout = 0f;
		if (Application.platform == RuntimePlatform.Android)
		{
			XperiaPlayKeypad = false;
			if (PlayerPrefs.GetInt("SonyEricssonDevice") == 1)
			{
				sonyEriccssonDevice = true;
				InitializeSonyEricssonButtons();
				KeyPad = PlayerPrefs.GetInt("KeyPadVisible");
				XperiaPlayInputDetect(KeyPad);
				// With the keypad open, the on-screen stick background is made fully transparent
				// rather than removed.
				if (KeyPad == 1 && JoystickOverlay != null)
				{
					Color overlayColor = JoystickOverlay.color;
					overlayColor.a = 0f;
					JoystickOverlay.color = overlayColor;
				}
				// Lets the d-pad act as soon as Time.time moves past the start time.
				nextFire = Time.time;
			}
			else
			{
				sonyEriccssonDevice = false;
			}
		}
	}

	public virtual void Update()
	{
		// Only the two landscape device orientations change the screen; portrait or flat readings
		// leave the current orientation as it is.
		if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft && Screen.orientation != ScreenOrientation.LandscapeLeft)
		{
			Screen.orientation = ScreenOrientation.LandscapeLeft;
		}
		if (Input.deviceOrientation == DeviceOrientation.LandscapeRight && Screen.orientation != ScreenOrientation.LandscapeRight)
		{
			Screen.orientation = ScreenOrientation.LandscapeRight;
		}
		if (Application.platform == RuntimePlatform.Android)
		{
			// On Android, Escape quits the app except on the title and level-finish screens.
			if (Input.GetKeyUp(KeyCode.Escape) && !TitleScreen && !LevelFinishScreen)
			{
				Application.Quit();
			}
			if (sonyEriccssonDevice)
			{
				XperiaPlayInput();
			}
		}
	}

	/// <summary>
	/// Coroutine, so it acts only when started with StartCoroutine; 0.3 seconds later it sets
	/// HighlightActive back to true.
	/// </summary>
	public virtual System.Collections.IEnumerator ResetHighlight()
	{
		yield return new WaitForSeconds(0.3f);
		HighlightActive = true;
	}

	/// <summary>
	/// Called with the object that raised a tutorial pop-up. In gameplay, the next Return release
	/// sends KeyPadEntry to that object once and clears the flag.
	/// </summary>
	public virtual void TutorialPopUp(GameObject TriggerObject)
	{
		TutorialLevel = true;
		TutorialObject = TriggerObject;
	}

	/// <summary>
	/// Each lookup assigns only when the object exists, so a missing object leaves its field
	/// unchanged. The screen blocks run after the general lookups and can overwrite them: on the
	/// how-to screen, LevelSelectBackButton first takes Button_Back, then GUI_ButtonBack if that
	/// exists.
	/// </summary>
	public virtual void InitializeSonyEricssonButtons()
	{
		if (GameObject.Find("ThumbStickBG") != null)
		{
			JoystickOverlay = (GUITexture)GameObject.Find("ThumbStickBG").GetComponent(typeof(GUITexture));
		}
		if (GameObject.Find("ActionTouchPad") != null)
		{
			ActionTouchPad = GameObject.Find("ActionTouchPad");
		}
		if (GameObject.Find("JumpTouchPad") != null)
		{
			JumpTouchPad = GameObject.Find("JumpTouchPad");
		}
		if (GameObject.Find("ThumbStick") != null)
		{
			ThumbStick = GameObject.Find("ThumbStick");
		}
		if (GameObject.Find("ThumbPadL") != null)
		{
			ThumbPadL = GameObject.Find("ThumbPadL");
		}
		if (GameObject.Find("ThumbPadR") != null)
		{
			ThumbPadR = GameObject.Find("ThumbPadR");
		}
		if (GameObject.Find("PauseButton") != null)
		{
			PauseButton = GameObject.Find("PauseButton");
		}
		if (TitleScreen && GameObject.Find("Button_Quit") != null)
		{
			ExitButton = GameObject.Find("Button_Quit");
		}
		if (GameObject.Find("Button_Back") != null)
		{
			LevelSelectBackButton = GameObject.Find("Button_Back");
		}
		if (GameObject.Find("GUI_WorldNext") != null)
		{
			LevelSelectNext = GameObject.Find("GUI_WorldNext");
		}
		if (GameObject.Find("GUI_WorldPrevious") != null)
		{
			LevelSelectPrevious = GameObject.Find("GUI_WorldPrevious");
		}
		if (LevelFinishScreen)
		{
			if (GameObject.Find("GUI_LevelEnd_Map") != null)
			{
				LevelEndNext = GameObject.Find("GUI_LevelEnd_Map");
			}
			if (GameObject.Find("GUI_LevelEnd_TryAgain") != null)
			{
				LevelEndTryAgain = GameObject.Find("GUI_LevelEnd_TryAgain");
			}
			if (GameObject.Find("RuntimeScripts") != null)
			{
				RuntimeScripts = GameObject.Find("RuntimeScripts");
			}
		}
		if (LevelEndScreen)
		{
			if (GameObject.Find("GUI_LevelEnd_Map") != null)
			{
				LevelEndNext = GameObject.Find("GUI_LevelEnd_Map");
			}
			if (GameObject.Find("GUI_LevelEnd_TryAgain") != null)
			{
				LevelEndTryAgain = GameObject.Find("GUI_LevelEnd_TryAgain");
			}
		}
		if (ShopScreen && GameObject.Find("GUI_LevelEnd_Map") != null)
		{
			LevelEndNext = GameObject.Find("GUI_LevelEnd_Map");
		}
		if (StatsScreen)
		{
			if (GameObject.Find("GUI_ButtonBack") != null)
			{
				LevelEndNext = GameObject.Find("GUI_ButtonBack");
			}
			if (GameObject.Find("GUI_ButtonErase") != null)
			{
				LevelEndTryAgain = GameObject.Find("GUI_ButtonErase");
			}
		}
		if (HowToScreen)
		{
			if (GameObject.Find("GUI_ButtonBack") != null)
			{
				LevelSelectBackButton = GameObject.Find("GUI_ButtonBack");
			}
			if (GameObject.Find("Button_MusicUp") != null)
			{
				LevelSelectNext = GameObject.Find("Button_MusicUp");
			}
			if (GameObject.Find("Button_MusicDown") != null)
			{
				LevelSelectPrevious = GameObject.Find("Button_MusicDown");
			}
		}
		if (OptionsScreen && GameObject.Find("GUI_ButtonBack") != null)
		{
			LevelEndNext = GameObject.Find("GUI_ButtonBack");
		}
		if (CreditsScreen)
		{
			if (GameObject.Find("GUI_ButtonTitle") != null)
			{
				LevelEndNext = GameObject.Find("GUI_ButtonTitle");
			}
			if (GameObject.Find("GUI_ButtonVideo") != null)
			{
				LevelEndTryAgain = GameObject.Find("GUI_ButtonVideo");
			}
		}
		if (NewGameScreen)
		{
			if (GameObject.Find("Button_Back") != null)
			{
				LevelEndNext = GameObject.Find("Button_Back");
			}
			if (GameObject.Find("Button_Erase") != null)
			{
				LevelEndTryAgain = GameObject.Find("Button_Erase");
			}
		}
		if (WinGameScreen && GameObject.Find("GUI_LevelEnd_Next") != null)
		{
			LevelEndNext = GameObject.Find("GUI_LevelEnd_Next");
		}
	}

	/// <summary>
	/// Our input functions for hacking input into the Xperia Play
	/// </summary>
	public virtual void XperiaPlayInput()
	{
		// Nothing here runs until XperiaPlayInputDetect has switched keypad input on.
		if (XperiaPlayKeypad)
		{
			if (LevelEndScreen)
			{
				if (Input.GetKeyUp(KeyCode.Return) || Input.GetButtonUp("Jump"))
				{
					LevelEndTryAgain.SendMessage("KeyPadEntry");
				}
				if (Input.GetKeyUp(KeyCode.Menu))
				{
					LevelEndNext.SendMessage("KeyPadEntry");
				}
			}
			else if (LevelFinishScreen)
			{
				// On the level-finish screen a key acts only when the target NavButton is Visible,
				// so hidden buttons ignore Return and Menu.
				if (Input.GetKeyUp(KeyCode.Return) && ((NavButton)LevelEndNext.GetComponent(typeof(NavButton))).Visible)
				{
					LevelEndNext.SendMessage("KeyPadEntry");
				}
				if (Input.GetKeyUp(KeyCode.Menu) && ((NavButton)LevelEndTryAgain.GetComponent(typeof(NavButton))).Visible)
				{
					LevelEndTryAgain.SendMessage("KeyPadEntry");
				}
			}
			else if (HowToScreen)
			{
				if (Input.GetKeyUp(KeyCode.Menu))
				{
					LevelSelectBackButton.SendMessage("KeyPadEntry");
				}
				if (Input.GetKeyUp(KeyCode.RightShift))
				{
					LevelSelectNext.SendMessage("KeyPadEntry");
				}
				if (Input.GetKeyUp(KeyCode.LeftShift))
				{
					LevelSelectPrevious.SendMessage("KeyPadEntry");
				}
				dpadValue = Input.GetAxis("Horizontal");
				// Example: with the d-pad held at -0.8 and Time.time 10.0 past nextFire, Previous
				// gets one KeyPadEntry and nextFire becomes 10.25, so the next step comes no
				// sooner than that.
				if (Mathf.Abs(dpadValue) >= 0.1f && !(Time.time <= nextFire))
				{
					nextFire = Time.time + 0.25f;
					if (Mathf.Sign(dpadValue) < 0)
					{
						LevelSelectPrevious.SendMessage("KeyPadEntry");
					}
					else
					{
						LevelSelectNext.SendMessage("KeyPadEntry");
					}
				}
			}
			else if (OptionsScreen)
			{
				if (Input.GetKeyUp(KeyCode.Menu))
				{
					LevelEndNext.SendMessage("KeyPadEntry");
				}
			}
			else if (ShopScreen)
			{
				if (Input.GetKeyUp(KeyCode.Return) || Input.GetButtonUp("Jump"))
				{
					LevelEndNext.SendMessage("KeyPadEntry");
				}
			}
			else if (CreditsScreen || NewGameScreen || StatsScreen)
			{
				if (Input.GetKeyUp(KeyCode.Return))
				{
					LevelEndTryAgain.SendMessage("KeyPadEntry");
				}
				if (Input.GetKeyUp(KeyCode.Menu))
				{
					LevelEndNext.SendMessage("KeyPadEntry");
				}
			}
			else if (WinGameScreen)
			{
				if (Input.GetKeyUp(KeyCode.Return))
				{
					LevelEndNext.SendMessage("KeyPadEntry");
				}
			}
			else
			{
				// This branch covers gameplay and the level-select map. A Return release with a
				// tutorial pending reaches both the tutorial object and PauseButton in the same
				// frame.
				if (TutorialLevel && Input.GetKeyUp(KeyCode.Return))
				{
					TutorialObject.SendMessage("KeyPadEntry");
					TutorialLevel = false;
				}
				if (Input.GetKeyUp(KeyCode.Return) && PauseButton != null)
				{
					PauseButton.SendMessage("KeyboardPause");
				}
				// A time scale of 0 is taken as the paused state. There, Menu backs out, and the
				// shift keys or the d-pad cycle weapons by ±1.
				if (Time.timeScale == 0)
				{
					if (Input.GetKeyUp(KeyCode.Menu))
					{
						PauseButton.SendMessage("KeyboardBack");
					}
					if (Input.GetKeyUp(KeyCode.RightShift))
					{
						PauseButton.SendMessage("KeyboardWeaponSelect", 1);
					}
					if (Input.GetKeyUp(KeyCode.LeftShift))
					{
						PauseButton.SendMessage("KeyboardWeaponSelect", -1);
					}
					dpadValue = Input.GetAxis("Horizontal");
					if (Mathf.Abs(dpadValue) >= 0.1f && !(Time.time <= nextFire))
					{
						nextFire = Time.time + 0.25f;
						// The d-pad passes ±1 as an int, as the shift keys do.
						PauseButton.SendMessage("KeyboardWeaponSelect", (int)Mathf.Sign(dpadValue));
					}
					if (Mathf.Abs(dpadValue) == 0.3f)
					{
						HighlightActive = true;
					}
				}
				// When LevelManager.LevelSelectScreen is set and time is running, Menu and the
				// shift keys drive the level-select back, next and previous buttons.
				if (LevelManager.LevelSelectScreen && Time.timeScale == 1)
				{
					if (Input.GetKeyUp(KeyCode.Menu))
					{
						LevelSelectBackButton.SendMessage("KeyPadEntry");
					}
					if (Input.GetKeyUp(KeyCode.RightShift))
					{
						LevelSelectNext.SendMessage("KeyPadEntry");
					}
					if (Input.GetKeyUp(KeyCode.LeftShift))
					{
						LevelSelectPrevious.SendMessage("KeyPadEntry");
					}
				}
			}
		}
	}

	/// <summary>
	/// Turns on XperiaPlay input when the keypad is visible.  Disables on-screen 
	/// buttons to keep from accidentally triggering touchscreen commands.
	/// </summary>
	public virtual void XperiaPlayInputDetect(int NavVisible)
	{
		// Only 1 opens the keypad; any other value takes the close path. Either state is saved to
		// "KeyPadVisible" so that Start restores it next time.
		if (NavVisible == 1)
		{
			if (GameplayLevel)
			{
				if (ActionTouchPad != null)
				{
					ActionTouchPad.SendMessage("XperiaPlayKeypad", 1);
				}
				if (JumpTouchPad != null)
				{
					JumpTouchPad.SendMessage("XperiaPlayKeypad", 1);
				}
				if (ThumbStick != null)
				{
					ThumbStick.SendMessage("XperiaPlayKeypad", 1);
				}
				if (ThumbPadR != null)
				{
					ThumbPadR.SendMessage("XperiaPlayKeypad", 1);
				}
				if (ThumbPadL != null)
				{
					ThumbPadL.SendMessage("XperiaPlayKeypad", 1);
				}
				// LevelManager.player is messaged without a null check, so it must be set whenever
				// GameplayLevel is true.
				LevelManager.player.SendMessage("XperiaPlaySetup", 1);
				if (PauseButton != null)
				{
					PauseButton.SendMessage("KeyboardOpen");
				}
			}
			XperiaPlayKeypad = true;
			PlayerPrefs.SetInt("KeyPadVisible", 1);
		}
		else
		{
			// The 0 is boxed: a bare 0 would choose the SendMessageOptions overload and send no value.
			if (GameplayLevel)
			{
				if (ActionTouchPad != null)
				{
					ActionTouchPad.SendMessage("XperiaPlayKeypad", (object)0);
				}
				if (JumpTouchPad != null)
				{
					JumpTouchPad.SendMessage("XperiaPlayKeypad", (object)0);
				}
				if (ThumbStick != null)
				{
					ThumbStick.SendMessage("XperiaPlayKeypad", (object)0);
				}
				if (ThumbPadR != null)
				{
					ThumbPadR.SendMessage("XperiaPlayKeypad", (object)0);
				}
				if (ThumbPadL != null)
				{
					ThumbPadL.SendMessage("XperiaPlayKeypad", (object)0);
				}
				LevelManager.player.SendMessage("XperiaPlaySetup", (object)0);
				if (PauseButton != null)
				{
					PauseButton.SendMessage("KeyboardClosed");
				}
			}
			XperiaPlayKeypad = false;
			PlayerPrefs.SetInt("KeyPadVisible", 0);
		}
	}

	public virtual void Main()
	{
	}

	static DevicePrefs()
	{
	}
}
