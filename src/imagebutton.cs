/*
 * Turns a world-space mesh into a clickable screen area. Start projects the renderer bounds
 * through GUIcamera, seeds missing settings in PlayerPrefs and picks the toggle texture. OnGUI
 * lays an invisible repeat button over that area. A press, or KeyPadEntry, calls ExecuteButton,
 * which clears ButtonActive and starts the action for every flag that is set. Each action
 * coroutine reads and writes PlayerPrefs and sets ButtonActive again after a short wait.
 * LoadLevel, PostHighScore and ExitGame never set it again.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ImageButton : MonoBehaviour
{
	public Camera GUIcamera;
	public bool IsLevelLoadButton = true;
	public string LevelToLoad;
	public string LevelToLoadName;
	public bool UseLoadingScreen;
	public bool IsThumbstickButton;
	public bool IsMusicVolumeButton;
	public bool IsButtonsVisibleButton;
	public bool IsTutorialButton;
	public bool IsLinkButton;
	public bool IsWeaponButton;
	public bool IsOpenFeint;
	public bool isHighScore;
	public bool isLeaderBoards;
	public bool isExit;
	public bool isFogButton;
	public bool isButtonControls;
	public bool isCameraDistance;
	public string WeaponName;
	/// <summary>
	/// Its sign and size scale the step of the volume, thumbstick, camera-distance and tutorial
	/// actions. The weapon action also uses it as the gun index written to CurrentGun.
	/// </summary>
	public int VolumeAdjustSide = 1;
	public string URL;
	public Texture2D OffTexture;
	public Texture2D OnTexture;
	public GUIStyle customButton;
	public GUIStyle customActive = null;
	private float ScreenWidth;
	private float ScreenHeight;
	/// <summary>
	/// Screen-space corners of the renderer bounds, computed once in Start; OnGUI builds its hit
	/// rectangle from them.
	/// </summary>
	private Vector3 screenPosMin;
	private Vector3 screenPosMax;
	private float CurrentMusicVolume;
	private float CurrentThumbstickMovement;
	private float CurrentButtonVisible;
	private float FogVisible;
	private int ButtonControlsOn;
	private GameObject MusicManager;
	private GameObject ThumbstickButtonManager;
	private GameObject WeaponIndicator;
	/// <summary>
	/// Read from PlayerPrefs in Start; used by ViewLeaderBoards and PostHighScore.
	/// </summary>
	private int LeaderBoardID;
	/// <summary>
	/// Blocks repeat execution: ExecuteButton clears it and each action coroutine sets it again
	/// after its wait.
	/// </summary>
	private bool ButtonActive = true;
	/// <summary>
	/// True for 0.2 seconds after KeyPadEntry, so that OnGUI draws the customActive highlight.
	/// </summary>
	private bool KeyPressed;
	/// <summary>
	/// The entry for key input; it shows the pressed highlight for 0.2 seconds even when
	/// ButtonActive is false.
	/// </summary>
	public virtual IEnumerator KeyPadEntry() 
	{
		KeyPressed = true;
		if (ButtonActive)
		{
			ExecuteButton();
		}
		yield return new WaitForSeconds(0.2f);
		KeyPressed = false;
	}
	
	/// <summary>
	/// The flags are checked one after another rather than as else-ifs, so a button with several
	/// flags runs every matching action in this order. ButtonActive is cleared first, so later
	/// frames of a held repeat button are ignored.
	/// </summary>
	public virtual void ExecuteButton() 
	{
		ButtonActive = false;
		if (IsLevelLoadButton)
		{
			StartCoroutine(LoadLevel());
		}
		if (IsThumbstickButton)
		{
			StartCoroutine(SetThumbstickMovement());
		}
		if (IsMusicVolumeButton)
		{
			StartCoroutine(SetMusicVolume());
		}
		if (IsButtonsVisibleButton)
		{
			StartCoroutine(SetButtonsVisible());
		}
		if (IsTutorialButton)
		{
			StartCoroutine(SetTutorialPosition());
		}
		if (IsLinkButton)
		{
			StartCoroutine(GoToLink());
		}
		if (IsWeaponButton)
		{
			StartCoroutine(SetWeapon());
		}
		if (IsOpenFeint)
		{
			StartCoroutine(SetOpenFeint());
		}
		if (isHighScore)
		{
			PostHighScore();
		}
		if (isLeaderBoards)
		{
			StartCoroutine(ViewLeaderBoards());
		}
		if (isExit)
		{
			ExitGame();
		}
		if (isFogButton)
		{
			StartCoroutine(SetFog());
		}
		if (isButtonControls)
		{
			StartCoroutine(SetButtonControls());
		}
		if (isCameraDistance)
		{
			StartCoroutine(SetCameraDistance());
		}
	}
	
	public virtual void Start() 
	{
		screenPosMin = GUIcamera.WorldToScreenPoint(renderer.bounds.min);
		screenPosMax = GUIcamera.WorldToScreenPoint(renderer.bounds.max);
		ButtonActive = true;
		if (IsMusicVolumeButton)
		{
			MusicManager = GameObject.Find("Indicator_MusicManager");
		}
		// Default for FogOn: 1 on first- and second-generation iPads and 0 on other iOS devices.
		// Android gets 1. Other platforms write nothing, so later reads return 0.
		if (!PlayerPrefs.HasKey("FogOn"))
		{
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				if (iPhoneSettings.generation == iPhoneGeneration.iPad1Gen || iPhoneSettings.generation == iPhoneGeneration.iPad2Gen)
				{
					PlayerPrefs.SetFloat("FogOn",1);
				}
				else
				{
					PlayerPrefs.SetFloat("FogOn",0);
				}
			}
			if (Application.platform == RuntimePlatform.Android)
			{
				PlayerPrefs.SetFloat("FogOn",1);
			}
		}
		if (!PlayerPrefs.HasKey("JoystickControls"))
		{
			PlayerPrefs.SetInt("JoystickControls",1);
		}
		if (!PlayerPrefs.HasKey("CameraDistance"))
		{
			PlayerPrefs.SetFloat("CameraDistance",1);
		}
		// Each toggle button shows OnTexture when its saved value is above zero. ButtonVisible is
		// never seeded, so a missing key shows OffTexture.
		if (isFogButton)
		{
			if (PlayerPrefs.GetFloat("FogOn") > 0)
			{
				renderer.material.mainTexture = OnTexture;
			}
			else
			{
				renderer.material.mainTexture = OffTexture;
			}
		}
		if (isButtonControls)
		{
			if (PlayerPrefs.GetInt("JoystickControls") > 0)
			{
				renderer.material.mainTexture = OnTexture;
			}
			else
			{
				renderer.material.mainTexture = OffTexture;
			}
		}
		if (IsButtonsVisibleButton)
		{
			if (PlayerPrefs.GetFloat("ButtonVisible") > 0)
			{
				renderer.material.mainTexture = OnTexture;
			}
			else
			{
				renderer.material.mainTexture = OffTexture;
			}
		}
		if (IsThumbstickButton)
		{
			ThumbstickButtonManager = GameObject.Find("Indicator_ThumbstickButtonManager");
		}
		// The camera-distance button sends its updates to the same indicator manager as the
		// thumbstick button.
		if (isCameraDistance)
		{
			ThumbstickButtonManager = GameObject.Find("Indicator_ThumbstickButtonManager");
		}
		if (IsWeaponButton)
		{
			WeaponIndicator = GameObject.Find("Indicator_Gun");
			// Only the weapon button whose index matches the saved CurrentGun moves the indicator
			// onto itself at z -40.
			if (VolumeAdjustSide == PlayerPrefs.GetInt("CurrentGun"))
			{
				WeaponIndicator.transform.position = new Vector3(transform.position.x, transform.position.y, -40);
			}
		}
		LeaderBoardID = PlayerPrefs.GetInt("LeaderBoardID");
	}
	
	public virtual IEnumerator LoadLevel() 
	{
		audio.Play();
		// The 0.2-second wait lets the click sound start before the scene changes.
		yield return new WaitForSeconds(0.2f);
		LevelLoadDoor.LevelToLoadName = LevelToLoadName;
		// The level-select target gets the WorldMap number appended; for example, WorldMap 2 gives
		// "LevelSelect_W2" named "SPACE PORT". Values outside 0 to 3 keep the inspector name.
		if (LevelToLoad == "LevelSelect_W")
		{
			int WorldNumber = PlayerPrefs.GetInt("WorldMap");
			switch (WorldNumber)
			{
				case 0:
				{
					LevelLoadDoor.LevelToLoadName = "SKATE PARK";
					break;
				}
				case 1:
				{
					LevelLoadDoor.LevelToLoadName = "MARS CITY";
					break;
				}
				case 2:
				{
					LevelLoadDoor.LevelToLoadName = "SPACE PORT";
					break;
				}
				case 3:
				{
					LevelLoadDoor.LevelToLoadName = "SHIP WRECKAGE";
					break;
				}
				default:
				{
					break;
				}
			}
			LevelToLoad = string.Empty + LevelToLoad + PlayerPrefs.GetInt("WorldMap");
			// A positive Tutorial flag overrides the world choice and sends the player to Level1-1
			// instead.
			if (PlayerPrefs.GetInt("Tutorial") > 0)
			{
				BlackOverlay.Active = true;
				LevelLoadDoor.LevelToLoadName = "LEVEL 1-1";
				LevelToLoad = "Level1-1";
				PlayerPrefs.SetInt("LeaderBoardID",764396);
			}
		}
		Camera.main.SendMessage("GetAudioTime");
		// With the loading screen, the real target is stored in LevelLoadDoor.currentLevel and
		// LevelSplash is loaded in its place.
		if (UseLoadingScreen)
		{
			LevelLoadDoor.currentLevel = LevelToLoad;
			Application.LoadLevel("LevelSplash");
		}
		else
		{
			Application.LoadLevel(LevelToLoad);
		}
	}
	
	public virtual IEnumerator SetThumbstickMovement() 
	{
		audio.Play();
		CurrentThumbstickMovement = PlayerPrefs.GetFloat("ThumbstickMovement");
		// Steps by 0.1 times VolumeAdjustSide and clamps to 0.1 through 0.5. For example, 0.45 +
		// 0.1 gives 0.55, stored as 0.5.
		CurrentThumbstickMovement = CurrentThumbstickMovement + (0.1f * VolumeAdjustSide);
		if (CurrentThumbstickMovement <= 0.1f)
		{
			CurrentThumbstickMovement = 0.1f;
		}
		if (CurrentThumbstickMovement >= 0.5f)
		{
			CurrentThumbstickMovement = 0.5f;
		}
		print(CurrentThumbstickMovement);
		PlayerPrefs.SetFloat("ThumbstickMovement",CurrentThumbstickMovement);
		ThumbstickButtonManager.SendMessage("UpdateIndicators");
		yield return new WaitForSeconds(0.5f);
		ButtonActive = true;
	}
	
	/// <summary>
	/// Toggles the saved ButtonVisible value between 0 and 0.5 and swaps the texture to match.
	/// </summary>
	public virtual IEnumerator SetButtonsVisible() 
	{
		audio.Play();
		CurrentButtonVisible = PlayerPrefs.GetFloat("ButtonVisible");
		if (CurrentButtonVisible > 0)
		{
			CurrentButtonVisible = 0;
			renderer.material.mainTexture = OffTexture;
		}
		else
		{
			CurrentButtonVisible = 0.5f;
			renderer.material.mainTexture = OnTexture;
		}
		PlayerPrefs.SetFloat("ButtonVisible",CurrentButtonVisible);
		yield return new WaitForSeconds(1);
		ButtonActive = true;
	}
	
	public virtual IEnumerator SetMusicVolume() 
	{
		CurrentMusicVolume = PlayerPrefs.GetFloat("MusicVolume");
		// Steps by 0.2 and clamps to 0 through 1; for example, 0.9 + 0.2 gives 1.1, stored as 1.
		// Unlike the other actions, no click sound plays here.
		CurrentMusicVolume = CurrentMusicVolume + (0.2f * VolumeAdjustSide);
		if (CurrentMusicVolume <= 0)
		{
			CurrentMusicVolume = 0;
		}
		if (CurrentMusicVolume >= 1)
		{
			CurrentMusicVolume = 1;
		}
		print(CurrentMusicVolume);
		PlayerPrefs.SetFloat("MusicVolume",CurrentMusicVolume);
		MusicManager.SendMessage("UpdateIndicators");
		// Applies the new volume to the main camera's audio at once instead of waiting for a
		// reload.
		Camera.main.audio.volume = PlayerPrefs.GetFloat("MusicVolume");
		yield return new WaitForSeconds(0.5f);
		ButtonActive = true;
	}
	
	public virtual IEnumerator SetTutorialPosition() 
	{
		audio.Play();
		// Wraps around the range 0 to 5: stepping below 0 goes to 5 and stepping above 5 goes to
		// 0.
		TutorialScreen.ScreenPosition = TutorialScreen.ScreenPosition + VolumeAdjustSide;
		if (TutorialScreen.ScreenPosition < 0)
		{
			TutorialScreen.ScreenPosition = 5;
		}
		if (TutorialScreen.ScreenPosition > 5)
		{
			TutorialScreen.ScreenPosition = 0;
		}
		yield return new WaitForSeconds(1);
		ButtonActive = true;
	}
	
	public virtual IEnumerator SetOpenFeint() 
	{
		audio.Play();
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			OpenFeint.LaunchDashboard();
			OpenFeint.allowNotifications = true;
		}
		// On Android the dashboard opens only when an AndroidOpenFeint object exists in the scene.
		if (Application.platform == RuntimePlatform.Android && GameObject.Find("AndroidOpenFeint") != null)
		{
			GameObject AndroidOF = GameObject.Find("AndroidOpenFeint");
			AndroidOF.SendMessage("ViewDashboard");
		}
		yield return new WaitForSeconds(1);
		ButtonActive = true;
	}
	
	/// <summary>
	/// Toggles the saved FogOn value between 0 and 1 and swaps the texture to match.
	/// </summary>
	public virtual IEnumerator SetFog() 
	{
		audio.Play();
		FogVisible = PlayerPrefs.GetFloat("FogOn");
		if (FogVisible > 0)
		{
			FogVisible = 0;
			renderer.material.mainTexture = OffTexture;
		}
		else
		{
			FogVisible = 1;
			renderer.material.mainTexture = OnTexture;
		}
		PlayerPrefs.SetFloat("FogOn",FogVisible);
		yield return new WaitForSeconds(1);
		ButtonActive = true;
	}
	
	/// <summary>
	/// Toggles the integer JoystickControls setting between 0 and 1 and swaps the texture to match.
	/// </summary>
	public virtual IEnumerator SetButtonControls() 
	{
		audio.Play();
		ButtonControlsOn = PlayerPrefs.GetInt("JoystickControls");
		if (ButtonControlsOn > 0)
		{
			ButtonControlsOn = 0;
			renderer.material.mainTexture = OffTexture;
		}
		else
		{
			ButtonControlsOn = 1;
			renderer.material.mainTexture = OnTexture;
		}
		PlayerPrefs.SetInt("JoystickControls",ButtonControlsOn);
		yield return new WaitForSeconds(1);
		ButtonActive = true;
	}
	
	public virtual IEnumerator SetCameraDistance() 
	{
		audio.Play();
		CurrentThumbstickMovement = PlayerPrefs.GetFloat("CameraDistance");
		// Reuses the thumbstick field as scratch space. It steps by 0.05 and clamps to 0.9 through
		// 1; for example, 1 - 0.05 gives 0.95.
		CurrentThumbstickMovement = CurrentThumbstickMovement + (0.05f * VolumeAdjustSide);
		if (CurrentThumbstickMovement <= 0.9f)
		{
			CurrentThumbstickMovement = 0.9f;
		}
		if (CurrentThumbstickMovement >= 1)
		{
			CurrentThumbstickMovement = 1;
		}
		print(CurrentThumbstickMovement);
		PlayerPrefs.SetFloat("CameraDistance",CurrentThumbstickMovement);
		ThumbstickButtonManager.SendMessage("UpdateIndicators");
		yield return new WaitForSeconds(0.5f);
		ButtonActive = true;
	}
	
	/// <summary>
	/// Opens the leaderboard for the LeaderBoardID read in Start; Android receives the ID as a
	/// string.
	/// </summary>
	public virtual IEnumerator ViewLeaderBoards() 
	{
		audio.Play();
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			OpenFeint.LaunchDashboardWithLeaderboardID(LeaderBoardID);
		}
		if (Application.platform == RuntimePlatform.Android && GameObject.Find("AndroidOpenFeint") != null)
		{
			GameObject AndroidOF = GameObject.Find("AndroidOpenFeint");
			(AndroidOF.GetComponent(typeof(OpenFeintAndroid)) as OpenFeintAndroid).ShowLeaderboard(string.Empty + LeaderBoardID);
		}
		yield return new WaitForSeconds(1);
		ButtonActive = true;
	}
	
	/// <summary>
	/// A plain method, not a coroutine, so ButtonActive stays false and further presses do nothing.
	/// </summary>
	public virtual void PostHighScore() 
	{
		audio.Play();
		// The score key is CurrentPrefsLevel followed by "Points".
		string NameTotalPoints = string.Empty + LevelManager.CurrentPrefsLevel + "Points";
		int TotalPoints = PlayerPrefs.GetInt(NameTotalPoints);
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			OpenFeint.SubmitHighScore(TotalPoints,string.Empty + TotalPoints,LeaderBoardID,false);
		}
		if (Application.platform == RuntimePlatform.Android && GameObject.Find("AndroidOpenFeint") != null)
		{
			GameObject AndroidOF = GameObject.Find("AndroidOpenFeint");
			(AndroidOF.GetComponent(typeof(OpenFeintAndroid)) as OpenFeintAndroid).PostScore(TotalPoints,string.Empty + LeaderBoardID);
		}
		// Relabels the Text_SUBMIT object as DONE, stops its animation and fixes its scale at 8 by
		// 8.
		GameObject Text_SUBMIT = GameObject.Find("Text_SUBMIT");
		TextMesh thetext = Text_SUBMIT.GetComponent(typeof(TextMesh)) as TextMesh;
		thetext.text = "DONE";
		Text_SUBMIT.animation.Stop();
		Text_SUBMIT.transform.localScale = new Vector3(8,8,1);
	}
	
	public virtual IEnumerator GoToLink() 
	{
		audio.Play();
		Application.OpenURL(URL);
		yield return new WaitForSeconds(1);
		ButtonActive = true;
	}
	
	public virtual IEnumerator SetWeapon() 
	{
		// A weapon is selected only when its WeaponName key is positive or its index is 0;
		// otherwise the button just waits and unlocks.
		if (PlayerPrefs.GetInt(WeaponName) > 0 || VolumeAdjustSide == 0)
		{
			audio.Play();
			WeaponIndicator.transform.position = new Vector3(transform.position.x, transform.position.y, -40);
			PlayerPrefs.SetInt("CurrentGun",VolumeAdjustSide);
		}
		yield return new WaitForSeconds(1);
		ButtonActive = true;
	}
	
	public virtual void ExitGame() 
	{
		print("QUIT GAME");
		Application.Quit();
	}
	
	public virtual void OnGUI() 
	{
		// GUI y runs down from the top, so the y value is taken from Screen.height; for example,
		// height 480 and screenPosMax.y 300 put the top at 180. RepeatButton returns true on every
		// frame it is held.
		if (GUI.RepeatButton(new Rect(screenPosMax.x, Screen.height - screenPosMax.y, screenPosMin.x - screenPosMax.x, screenPosMax.y - screenPosMin.y), string.Empty, customButton))
		{
			if (!ButtonActive)
			{
				return;
			}
			ExecuteButton();
		}
		// Drawn a second time with customActive as the visual state of a key press.
		if (KeyPressed)
		{
			GUI.RepeatButton(new Rect(screenPosMax.x, Screen.height - screenPosMax.y, screenPosMin.x - screenPosMax.x, screenPosMax.y - screenPosMin.y), string.Empty, customActive);
		}
	}
}
