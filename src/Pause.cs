/*
 * Draws the pause button and pause menu with OnGUI, and pauses by setting Time.timeScale to 0 in
 * PauseGame and back to 1 in ResumeLevel. The gamePaused flag picks what OnGUI draws. While paused
 * the menu offers resume, a return to the map outside the level select screen, and, outside gun
 * range levels, five weapon slots whose ownership comes from PlayerPrefs read in Awake. Clicks and
 * the Keyboard methods share this state. A gun change from a slot click or from ChangeGun saves
 * CurrentGun, sets PlayerControl.CurrentGun and sends ChangeGun to LevelManager.player.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Pause : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture btnTexture;

	public UnityEngine.Texture btnTexture1;

	public UnityEngine.Vector2 pos;

	/// <summary>
	/// The inspector default is 60 by 20; Start rescales x to pixels, and OnGUI uses x for both
	/// sides of the square pause button.
	/// </summary>
	public UnityEngine.Vector2 size;

	public UnityEngine.Texture2D fadeOutTexture;

	public UnityEngine.Texture Indicator;

	public UnityEngine.Texture OnWeapon0;

	public UnityEngine.Texture OnWeapon1;

	public UnityEngine.Texture OffWeapon1;

	public UnityEngine.Texture OnWeapon2;

	public UnityEngine.Texture OffWeapon2;

	public UnityEngine.Texture OnWeapon3;

	public UnityEngine.Texture OffWeapon3;

	public UnityEngine.Texture OnWeapon4;

	public UnityEngine.Texture OffWeapon4;

	public UnityEngine.Camera GUIcamera;

	public UnityEngine.GUIStyle customPause;

	public UnityEngine.GUIStyle customRestart;

	public UnityEngine.GUIStyle customResume;

	public UnityEngine.GUIStyle customMap;

	public UnityEngine.GUIStyle customWeapon;

	public UnityEngine.GUIStyle PauseActive;

	public UnityEngine.GUIStyle MapActive;

	private UnityEngine.GUITexture JoystickOverlay;

	/// <summary>
	/// Switches OnGUI between the lone pause button and the full menu; PauseGame sets it, and
	/// ResumeLevel clears it after its 0.2 second wait.
	/// </summary>
	private bool gamePaused;

	private float ScreenWidth;

	private float ScreenHeight;

	private float LargeButtonSize;

	private float SmallButtonSize;

	private float BackButtonSize;

	private float IndicatorSize;

	/// <summary>
	/// Nonzero means owned; PlayerPrefs.GetInt returns 0 for a missing key, so an unsaved weapon
	/// counts as locked and shows its Off texture.
	/// </summary>
	private int HasWeapon1;

	private int HasWeapon2;

	private int HasWeapon3;

	private int HasWeapon4;

	/// <summary>
	/// Pixel x of the indicator's centre: 0.2, 0.35, 0.5, 0.65 or 0.8 of ScreenWidth for guns 0 to
	/// 4, matching the slot button centres.
	/// </summary>
	private float IndicatorOffset;

	private UnityEngine.GameObject BackButton;

	private UnityEngine.GameObject WorldNextButton;

	private UnityEngine.GameObject WorldPreviousButton;

	private bool WeaponButtonActive;

	/// <summary>
	/// Keyboard slot, kept in 0 to 4 by KeyboardWeaponSelect and reset to the equipped gun when
	/// KeyboardPause pauses.
	/// </summary>
	private int WeaponCursorPos;

	private bool KeyboardVisible;

	/// <summary>
	/// KeyPressed and KeyPressedMap are raised for 0.2 seconds so OnGUI redraws the resume or map
	/// button in its active style.
	/// </summary>
	private bool KeyPressed;

	private bool KeyPressedMap;

	public Pause()
	{
		pos = new UnityEngine.Vector2(20, 40);
		size = new UnityEngine.Vector2(60, 20);
		WeaponButtonActive = true;
	}

	public virtual void Awake()
	{
		// Restores normal time on scene load, since GoBackToMapScreen loads a scene while
		// PauseGame has left timeScale at 0.
		UnityEngine.Time.timeScale = 1;
		this.renderer.enabled = false;
		gamePaused = false;
		ScreenWidth = UnityEngine.Screen.width;
		ScreenHeight = UnityEngine.Screen.height;
		// Sizes are fractions of the width cached once; on an 800-pixel screen the large buttons
		// are 240 pixels and the small buttons and indicator 120.
		LargeButtonSize = ScreenWidth * 0.3f;
		SmallButtonSize = ScreenWidth * 0.15f;
		BackButtonSize = ScreenWidth * 0.15f;
		IndicatorSize = ScreenWidth * 0.15f;
		HasWeapon1 = UnityEngine.PlayerPrefs.GetInt("Laser");
		HasWeapon2 = UnityEngine.PlayerPrefs.GetInt("Shotgun");
		HasWeapon3 = UnityEngine.PlayerPrefs.GetInt("DoubleLaser");
		HasWeapon4 = UnityEngine.PlayerPrefs.GetInt("Bazooka");
		// Without a ThumbStickBG object JoystickOverlay stays null, and the alpha changes in
		// PauseGame and ResumeLevel are skipped.
		if (UnityEngine.GameObject.Find("ThumbStickBG") != null)
		{
			JoystickOverlay = (UnityEngine.GUITexture)UnityEngine.GameObject.Find("ThumbStickBG").GetComponent(typeof(UnityEngine.GUITexture));
		}
	}

	public virtual void Start()
	{
		// Places the indicator over the gun already equipped; a value outside 0 to 4 leaves
		// IndicatorOffset at 0.
		int gun = PlayerControl.CurrentGun;
		if (gun == 0)
		{
			IndicatorOffset = ScreenWidth * 0.2f;
		}
		else
		{
			if (gun != 1)
			{
				if (gun != 2)
				{
					if (gun != 3)
					{
						if (gun == 4)
						{
							IndicatorOffset = ScreenWidth * 0.8f;
						}
					}
					else
					{
						IndicatorOffset = ScreenWidth * 0.65f;
					}
				}
				else
				{
					IndicatorOffset = ScreenWidth * 0.5f;
				}
			}
			else
			{
				IndicatorOffset = ScreenWidth * 0.35f;
			}
		}
		// Nav buttons are looked up only on the level select screen; a missing world button stays
		// null and is skipped later.
		if (LevelManager.LevelSelectScreen)
		{
			BackButton = UnityEngine.GameObject.Find("Button_Back");
			if (UnityEngine.GameObject.Find("GUI_WorldNext") != null)
			{
				WorldNextButton = UnityEngine.GameObject.Find("GUI_WorldNext");
			}
			if (UnityEngine.GameObject.Find("GUI_WorldPrevious") != null)
			{
				WorldPreviousButton = UnityEngine.GameObject.Find("GUI_WorldPrevious");
			}
		}
		// Treats the stored value as thousandths of screen width: 60 on a 1280-pixel screen gives
		// 60 / 1000 * 1280 = 76.8 pixels.
		size.x = size.x / 1000 * UnityEngine.Screen.width;
		WeaponButtonActive = true;
	}

	public virtual void OnGUI()
	{
		UnityEngine.Vector3 screenPoint = GUIcamera.WorldToScreenPoint(this.transform.position);
		// Unpaused, only the square pause button in the top-right corner is drawn.
		if (!gamePaused)
		{
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(ScreenWidth - size.x, 0, size.x, size.x), btnTexture, customPause))
			{
				PauseGame();
			}
			return;
		}
		// The fade texture covers the whole screen first, so the menu draws over it.
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, ScreenWidth, UnityEngine.Screen.height), fadeOutTexture);
		// In levels resume starts at the centre and the map button ends there, side by side; with
		// width 800 resume spans 400 to 640 and map 160 to 400.
		if (!LevelManager.LevelSelectScreen)
		{
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(ScreenWidth / 2, ScreenHeight * 0.45f, LargeButtonSize, LargeButtonSize), string.Empty, customResume))
			{
				this.StartCoroutine(this.ResumeLevel());
			}
			// A second button in PauseActive over the same rect highlights resume during a
			// keyboard press; its result is ignored.
			if (KeyPressed)
			{
				UnityEngine.GUI.Button(new UnityEngine.Rect(ScreenWidth / 2, ScreenHeight * 0.45f, LargeButtonSize, LargeButtonSize), string.Empty, PauseActive);
			}
		}
		else
		{
			// The level select screen has no map button, so resume is centred alone.
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(ScreenWidth / 2 - LargeButtonSize / 2, ScreenHeight * 0.45f, LargeButtonSize, LargeButtonSize), string.Empty, customResume))
			{
				this.StartCoroutine(this.ResumeLevel());
			}
			if (KeyPressed)
			{
				UnityEngine.GUI.Button(new UnityEngine.Rect(ScreenWidth / 2 - LargeButtonSize / 2, ScreenHeight * 0.45f, LargeButtonSize, LargeButtonSize), string.Empty, PauseActive);
			}
		}
		// Gun range levels get no weapon row or indicator.
		if (!LevelManager.GunRangeLevel)
		{
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(ScreenWidth * 0.2f - SmallButtonSize / 2, ScreenHeight * 0.3f - SmallButtonSize / 2, SmallButtonSize, SmallButtonSize), OnWeapon0, customWeapon))
			{
				IndicatorOffset = ScreenWidth * 0.2f;
				UnityEngine.PlayerPrefs.SetInt("CurrentGun", 0);
				PlayerControl.CurrentGun = 0;
				LevelManager.player.SendMessage("ChangeGun");
				this.audio.Play();
			}
			// An owned slot selects its gun the same way ChangeGun does; a locked slot draws the
			// Off texture and a click changes nothing.
			if (HasWeapon1 != 0)
			{
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(ScreenWidth * 0.35f - SmallButtonSize / 2, ScreenHeight * 0.3f - SmallButtonSize / 2, SmallButtonSize, SmallButtonSize), OnWeapon1, customWeapon))
				{
					IndicatorOffset = ScreenWidth * 0.35f;
					UnityEngine.PlayerPrefs.SetInt("CurrentGun", 1);
					PlayerControl.CurrentGun = 1;
					LevelManager.player.SendMessage("ChangeGun");
					this.audio.Play();
				}
			}
			else if (UnityEngine.GUI.Button(new UnityEngine.Rect(ScreenWidth * 0.35f - SmallButtonSize / 2, ScreenHeight * 0.3f - SmallButtonSize / 2, SmallButtonSize, SmallButtonSize), OffWeapon1, customWeapon))
			{
			}
			if (HasWeapon2 != 0)
			{
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(ScreenWidth * 0.5f - SmallButtonSize / 2, ScreenHeight * 0.3f - SmallButtonSize / 2, SmallButtonSize, SmallButtonSize), OnWeapon2, customWeapon))
				{
					IndicatorOffset = ScreenWidth * 0.5f;
					UnityEngine.PlayerPrefs.SetInt("CurrentGun", 2);
					PlayerControl.CurrentGun = 2;
					LevelManager.player.SendMessage("ChangeGun");
					this.audio.Play();
				}
			}
			else if (UnityEngine.GUI.Button(new UnityEngine.Rect(ScreenWidth * 0.5f - SmallButtonSize / 2, ScreenHeight * 0.3f - SmallButtonSize / 2, SmallButtonSize, SmallButtonSize), OffWeapon2, customWeapon))
			{
			}
			if (HasWeapon3 != 0)
			{
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(ScreenWidth * 0.65f - SmallButtonSize / 2, ScreenHeight * 0.3f - SmallButtonSize / 2, SmallButtonSize, SmallButtonSize), OnWeapon3, customWeapon))
				{
					IndicatorOffset = ScreenWidth * 0.65f;
					PlayerControl.CurrentGun = 3;
					UnityEngine.PlayerPrefs.SetInt("CurrentGun", 3);
					LevelManager.player.SendMessage("ChangeGun");
					this.audio.Play();
				}
			}
			else if (UnityEngine.GUI.Button(new UnityEngine.Rect(ScreenWidth * 0.65f - SmallButtonSize / 2, ScreenHeight * 0.3f - SmallButtonSize / 2, SmallButtonSize, SmallButtonSize), OffWeapon3, customWeapon))
			{
			}
			if (HasWeapon4 != 0)
			{
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(ScreenWidth * 0.8f - SmallButtonSize / 2, ScreenHeight * 0.3f - SmallButtonSize / 2, SmallButtonSize, SmallButtonSize), OnWeapon4, customWeapon))
				{
					IndicatorOffset = ScreenWidth * 0.8f;
					PlayerControl.CurrentGun = 4;
					UnityEngine.PlayerPrefs.SetInt("CurrentGun", 4);
					LevelManager.player.SendMessage("ChangeGun");
					this.audio.Play();
				}
			}
			else if (UnityEngine.GUI.Button(new UnityEngine.Rect(ScreenWidth * 0.8f - SmallButtonSize / 2, ScreenHeight * 0.3f - SmallButtonSize / 2, SmallButtonSize, SmallButtonSize), OffWeapon4, customWeapon))
			{
			}
			// Centred on IndicatorOffset and drawn 0.03 of its size lower than the slot buttons.
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(IndicatorOffset - IndicatorSize * 0.5f, ScreenHeight * 0.3f - IndicatorSize * 0.47f, IndicatorSize, IndicatorSize), Indicator);
		}
		if (LevelManager.LevelSelectScreen)
		{
			return;
		}
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(ScreenWidth / 2 - LargeButtonSize, ScreenHeight * 0.45f, LargeButtonSize, LargeButtonSize), string.Empty, customMap))
		{
			// Leaving a gun range level first resets the saved gun to
			// GunRangeController.defaultGun, as KeyboardBack also does.
			if (LevelManager.GunRangeLevel)
			{
				UnityEngine.PlayerPrefs.SetInt("CurrentGun", GunRangeController.defaultGun);
			}
			GoBackToMapScreen();
		}
		if (KeyPressedMap)
		{
			UnityEngine.GUI.Button(new UnityEngine.Rect(ScreenWidth / 2 - LargeButtonSize, ScreenHeight * 0.45f, LargeButtonSize, LargeButtonSize), string.Empty, MapActive);
		}
	}

	public virtual void PauseGame()
	{
		// timeScale 0 freezes scaled-time gameplay while OnGUI keeps running, so the menu still
		// responds.
		UnityEngine.Time.timeScale = 0;
		gamePaused = true;
		// Music drops to a fifth of the MusicVolume setting; ResumeLevel restores the full
		// setting.
		UnityEngine.Camera.main.audio.volume = 0.2f * UnityEngine.PlayerPrefs.GetFloat("MusicVolume");
		this.audio.Play();
		// Nav buttons are hidden while paused and shown again by ResumeLevel.
		if (LevelManager.LevelSelectScreen)
		{
			((NavButton)BackButton.GetComponent(typeof(NavButton))).Visible = false;
		}
		if (WorldNextButton != null)
		{
			((NavButton)WorldNextButton.GetComponent(typeof(NavButton))).Visible = false;
		}
		if (WorldPreviousButton != null)
		{
			((NavButton)WorldPreviousButton.GetComponent(typeof(NavButton))).Visible = false;
		}
		// The joystick overlay is hidden by zero alpha until resume.
		if (JoystickOverlay != null)
		{
			UnityEngine.Color color = JoystickOverlay.color;
			color.a = 0;
			JoystickOverlay.color = color;
		}
	}

	public virtual System.Collections.IEnumerator ResumeLevel()
	{
		// timeScale is restored before the wait because WaitForSeconds counts scaled time and
		// would never finish at 0.
		UnityEngine.Time.timeScale = 1;
		yield return new UnityEngine.WaitForSeconds(0.2f);
		// gamePaused stays true for those 0.2 seconds, so the menu is still drawn briefly after
		// resume.
		gamePaused = false;
		// As after a tutorial pop-up, the thumbstick returns at twice the saved ButtonVisible
		// alpha unless the keypad is showing.
		if (JoystickOverlay != null && UnityEngine.PlayerPrefs.GetInt("KeyPadVisible") == 0)
		{
			UnityEngine.Color color = JoystickOverlay.color;
			color.a = UnityEngine.PlayerPrefs.GetFloat("ButtonVisible") * 2;
			JoystickOverlay.color = color;
		}
		this.audio.Play();
		UnityEngine.Camera.main.audio.volume = 1f * UnityEngine.PlayerPrefs.GetFloat("MusicVolume");
		if (LevelManager.LevelSelectScreen)
		{
			((NavButton)BackButton.GetComponent(typeof(NavButton))).Visible = true;
		}
		if (WorldNextButton != null)
		{
			((NavButton)WorldNextButton.GetComponent(typeof(NavButton))).Visible = true;
		}
		if (WorldPreviousButton != null)
		{
			((NavButton)WorldPreviousButton.GetComponent(typeof(NavButton))).Visible = true;
		}
	}

	public virtual void GoBackToMapScreen()
	{
		this.audio.Play();
		PlayerControl.Halfway = false;
		// Leaving to the map counts as one attempt.
		int totalAttempts = UnityEngine.PlayerPrefs.GetInt("TotalAttempts") + 1;
		UnityEngine.PlayerPrefs.SetInt("TotalAttempts", totalAttempts);
		StartGame.PlayerTotalTries++;
		// The scene name comes from the saved world number, so WorldMap 2 loads LevelSelect_W2 and
		// a missing key gives LevelSelect_W0.
		UnityEngine.Application.LoadLevel("LevelSelect_W" + UnityEngine.PlayerPrefs.GetInt("WorldMap"));
	}

	public virtual void RestartLevel()
	{
		this.audio.Play();
		// Reloads the current scene by index; Awake in the new scene resets timeScale to 1.
		UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
	}

	public virtual System.Collections.IEnumerator KeyboardPause()
	{
		// Toggles: unpaused it pauses and starts the cursor on the equipped gun, paused it
		// resumes.
		if (!gamePaused)
		{
			PauseGame();
			WeaponCursorPos = PlayerControl.CurrentGun;
			yield break;
		}
		KeyPressed = true;
		// ResumeLevel sets timeScale to 1 before its first yield, so the 0.2 second wait here also
		// elapses.
		this.StartCoroutine(this.ResumeLevel());
		yield return new UnityEngine.WaitForSeconds(0.2f);
		KeyPressed = false;
	}

	public virtual System.Collections.IEnumerator KeyboardBack()
	{
		// Acts only from the paused menu outside the level select screen, where OnGUI shows the
		// map button.
		if (gamePaused && !LevelManager.LevelSelectScreen)
		{
			if (LevelManager.GunRangeLevel)
			{
				UnityEngine.PlayerPrefs.SetInt("CurrentGun", GunRangeController.defaultGun);
			}
			KeyPressedMap = true;
			GoBackToMapScreen();
			yield return new UnityEngine.WaitForSeconds(0.2f);
			KeyPressedMap = false;
		}
	}

	public virtual void KeyboardOpen()
	{
		KeyboardVisible = true;
	}

	public virtual void KeyboardClosed()
	{
		KeyboardVisible = false;
	}

	public virtual void KeyboardWeaponSelect(int offsetDir)
	{
		if (!gamePaused)
		{
			return;
		}
		// Moves one slot per call, clamped so pressing past either end keeps the cursor at 0 or 4.
		WeaponCursorPos += offsetDir;
		WeaponCursorPos = UnityEngine.Mathf.Clamp(WeaponCursorPos, 0, 4);
		UnityEngine.MonoBehaviour.print(WeaponCursorPos);
		int slot = WeaponCursorPos;
		// Slot 0 needs no ownership check here.
		if (slot == 0)
		{
			ChangeGun(0.2f, WeaponCursorPos);
			return;
		}
		// A locked slot is skipped: moving right takes the next owned slot above, otherwise the
		// nearest owned one below, down to 0. From cursor 1 with +1, if slots 2 and 3 are locked
		// but 4 owned, the cursor jumps to 4 and gun 4 is equipped; with nothing owned above, the
		// cursor stays on the locked slot and no gun changes.
		if (slot != 1)
		{
			if (slot != 2)
			{
				if (slot != 3)
				{
					if (slot == 4)
					{
						if (HasWeapon4 != 0)
						{
							ChangeGun(0.8f, WeaponCursorPos);
						}
						else if (offsetDir < 0)
						{
							if (HasWeapon3 != 0)
							{
								WeaponCursorPos = 3;
								ChangeGun(0.65f, WeaponCursorPos);
							}
							else if (HasWeapon2 != 0)
							{
								WeaponCursorPos = 2;
								ChangeGun(0.5f, WeaponCursorPos);
							}
							else if (HasWeapon1 != 0)
							{
								WeaponCursorPos = 1;
								ChangeGun(0.35f, WeaponCursorPos);
							}
							else
							{
								WeaponCursorPos = 0;
								ChangeGun(0.2f, WeaponCursorPos);
							}
						}
						else
						{
							// At slot 4 with the Bazooka locked and no leftward move, the cursor
							// steps back to 3 without changing the gun.
							WeaponCursorPos = 3;
						}
					}
				}
				else if (HasWeapon3 != 0)
				{
					ChangeGun(0.65f, WeaponCursorPos);
				}
				else if (offsetDir > 0)
				{
					if (HasWeapon4 != 0)
					{
						WeaponCursorPos = 4;
						ChangeGun(0.8f, WeaponCursorPos);
					}
				}
				else if (HasWeapon2 != 0)
				{
					WeaponCursorPos = 2;
					ChangeGun(0.5f, WeaponCursorPos);
				}
				else if (HasWeapon1 != 0)
				{
					WeaponCursorPos = 1;
					ChangeGun(0.35f, WeaponCursorPos);
				}
				else
				{
					WeaponCursorPos = 0;
					ChangeGun(0.2f, WeaponCursorPos);
				}
			}
			else if (HasWeapon2 != 0)
			{
				ChangeGun(0.5f, WeaponCursorPos);
			}
			else if (offsetDir > 0)
			{
				if (HasWeapon3 != 0)
				{
					WeaponCursorPos = 3;
					ChangeGun(0.65f, WeaponCursorPos);
				}
				else if (HasWeapon4 != 0)
				{
					WeaponCursorPos = 4;
					ChangeGun(0.8f, WeaponCursorPos);
				}
			}
			else if (HasWeapon1 != 0)
			{
				WeaponCursorPos = 1;
				ChangeGun(0.35f, WeaponCursorPos);
			}
			else
			{
				WeaponCursorPos = 0;
				ChangeGun(0.2f, WeaponCursorPos);
			}
		}
		else if (HasWeapon1 != 0)
		{
			ChangeGun(0.35f, WeaponCursorPos);
		}
		else if (offsetDir > 0)
		{
			if (HasWeapon2 != 0)
			{
				WeaponCursorPos = 2;
				ChangeGun(0.5f, WeaponCursorPos);
			}
			else if (HasWeapon3 != 0)
			{
				WeaponCursorPos = 3;
				ChangeGun(0.65f, WeaponCursorPos);
			}
			else if (HasWeapon4 != 0)
			{
				WeaponCursorPos = 4;
				ChangeGun(0.8f, WeaponCursorPos);
			}
		}
		else
		{
			WeaponCursorPos = 0;
			ChangeGun(0.2f, WeaponCursorPos);
		}
	}

	/// <summary>
	/// OffsetAmount is the slot's fraction of ScreenWidth; the gun is saved, applied to
	/// PlayerControl and announced to the player, as a slot click does.
	/// </summary>
	public virtual void ChangeGun(float OffsetAmount, int CurrentGun)
	{
		IndicatorOffset = ScreenWidth * OffsetAmount;
		PlayerControl.CurrentGun = CurrentGun;
		UnityEngine.PlayerPrefs.SetInt("CurrentGun", CurrentGun);
		LevelManager.player.SendMessage("ChangeGun");
		this.audio.Play();
	}

	public virtual void OnApplicationPause()
	{
		// Pauses whenever Unity sends this message outside the Windows editor; nothing here
		// resumes, so the player resumes from the menu.
		if (UnityEngine.Application.platform != UnityEngine.RuntimePlatform.WindowsEditor)
		{
			PauseGame();
		}
	}

	public virtual void Main()
	{
	}
}
