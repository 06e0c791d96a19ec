/*
 * Shows a how-to-play overlay when the player enters this object's trigger. Awake picks translated
 * text for TutorialNumber and may play a movie. OnTriggerEnter freezes time and calls PauseGame,
 * which turns on the overlay renderers, writes the text and hides the pause and navigation
 * buttons. The resume button in OnGUI, or KeyPadEntry, starts ResumeLevel, which undoes each step
 * and destroys this object.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class TutorialPopUp : MonoBehaviour
{
	public bool Active = true;
	public GameObject PauseButton;
	public GameObject TutorialScreen;
	public GameObject TutorialBG;
	public GameObject TutorialBGTop;
	public GameObject TutorialBGBottom;
	public TextMesh TitleText;
	public TextMesh DescriptionText1;
	public TextMesh DescriptionText2;
	public Material TutorialMaterial;
	public Texture2D fadeOutTexture;
	public GUIStyle customResume;
	public GUIStyle customActive;
	public string Title;
	public string Description1;
	public string Description2;
	/// <summary>
	/// PlayerPrefs key for this tutorial: above 0 lets the trigger fire, exactly 1 also allows the
	/// movie, and ResumeLevel writes 0 on the level select screen.
	/// </summary>
	public string PrefFile = "Tutorial";
	public bool PlayVideo;
	public string VideoName;
	/// <summary>
	/// Values 1 to 5 pick a text set in Awake; any other value keeps the inspector strings.
	/// </summary>
	public int TutorialNumber;
	private bool gamePaused;
	private GUITexture JoystickOverlay;
	private float ScreenWidth;
	private float ScreenHeight;
	private float ButtonSize;
	private GameObject BackButton;
	private GameObject WorldNextButton;
	private GameObject WorldPreviousButton;
	private GameObject RunTimeScripts;
	private bool ButtonActive = true;
	private bool KeyPressed;

	public virtual void Awake()
	{
		JoystickOverlay = (GUITexture)GameObject.Find("ThumbStickBG").GetComponent(typeof(GUITexture));
		RunTimeScripts = GameObject.Find("RunTimeScripts");
		// Before the movie, the screen is turned to whichever landscape side the device is held
		// in; a missing PlayVideos key counts as videos on.
		if (this.PlayVideo && PlayerPrefs.GetInt(PrefFile) == 1)
		{
			if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft && Screen.orientation != ScreenOrientation.LandscapeLeft)
			{
				Screen.orientation = ScreenOrientation.LandscapeLeft;
			}
			if (Input.deviceOrientation == DeviceOrientation.LandscapeRight && Screen.orientation != ScreenOrientation.LandscapeRight)
			{
				Screen.orientation = ScreenOrientation.LandscapeRight;
			}
			if (!PlayerPrefs.HasKey("PlayVideos") || PlayerPrefs.GetInt("PlayVideos") == 1)
			{
				iPhoneUtils.PlayMovie(VideoName, Color.black, iPhoneMovieControlMode.Hidden);
			}
		}
		if (TutorialNumber == 1)
		{
			Title = Language.Get("HOWTOPLAY");
			Description1 = Language.Get("THUMSTICKMOVE");
			Description2 = Language.Get("BUTTONJUMPSHOOT");
		}
		if (TutorialNumber == 2)
		{
			Title = Language.Get("WALLJUMP");
			Description1 = Language.Get("JUMPONWALLS");
			Description2 = Language.Get("TOSKATEUP");
		}
		if (TutorialNumber == 3)
		{
			Title = Language.Get("HOVERPLAY");
			Description1 = Language.Get("HOLDDOWNJUMP");
			Description2 = Language.Get("HOVERSHORTTIME");
		}
		if (TutorialNumber == 4)
		{
			Title = Language.Get("LEVELSELECT");
			Description1 = Language.Get("FINISHLEVEL");
			Description2 = Language.Get("UNLOCKTHENEXT");
		}
		if (TutorialNumber == 5)
		{
			Title = Language.Get("ENERGYSHIELD");
			Description1 = Language.Get("HOLDDOWNGREEN");
			Description2 = Language.Get("TOSHIELD");
		}
		// localScale is a struct, so it is copied, its x changed and written back; outside
		// Japanese both description lines are narrowed, e.g. an x of 1 becomes 0.85.
		if (Language.useLang != LanguageCode.JAPANESE)
		{
			Vector3 scale = this.DescriptionText1.transform.localScale;
			scale.x = this.DescriptionText1.transform.localScale.x * 0.85f;
			this.DescriptionText1.transform.localScale = scale;
			Vector3 scale2 = this.DescriptionText2.transform.localScale;
			scale2.x = this.DescriptionText2.transform.localScale.x * 0.85f;
			this.DescriptionText2.transform.localScale = scale2;
		}
		if (Language.useLang == LanguageCode.ITALIAN || Language.useLang == LanguageCode.DUTCH || Language.useLang == LanguageCode.SPANISH || Language.useLang == LanguageCode.FRENCH)
		{
			Title = string.Empty;
			Description1 = string.Empty;
			Description2 = string.Empty;
		}
	}

	public virtual void Start()
	{
		ScreenWidth = Screen.width;
		ScreenHeight = Screen.height;
		ButtonSize = ScreenWidth * 0.15f;
		// The world buttons may be absent, leaving their fields null so PauseGame and ResumeLevel
		// skip them.
		if (LevelManager.LevelSelectScreen)
		{
			BackButton = GameObject.Find("Button_Back");
			if (GameObject.Find("GUI_WorldNext") != null)
			{
				WorldNextButton = GameObject.Find("GUI_WorldNext");
			}
			if (GameObject.Find("GUI_WorldPrevious") != null)
			{
				WorldPreviousButton = GameObject.Find("GUI_WorldPrevious");
			}
		}
	}

	public virtual void OnTriggerEnter()
	{
		if (!Active)
		{
			return;
		}
		// Does nothing once PrefFile is 0 or less; RunTimeScripts also receives this object
		// through its TutorialPopUp message.
		if (PlayerPrefs.GetInt(PrefFile) > 0)
		{
			Time.timeScale = 0;
			PauseGame();
			RunTimeScripts.SendMessage("TutorialPopUp", gameObject);
		}
	}

	public virtual void OnGUI()
	{
		if (gamePaused)
		{
			// Square button 15% of the screen width in the bottom-right corner: on a 960x640
			// screen it is 144 px at (816, 496).
			if (GUI.Button(new Rect(ScreenWidth * 1f - ButtonSize, ScreenHeight * 1f - ButtonSize, ButtonSize, ButtonSize), string.Empty, customResume))
			{
				StartCoroutine(ResumeLevel());
			}
			if (KeyPressed)
			{
				GUI.Button(new Rect(ScreenWidth * 1f - ButtonSize, ScreenHeight * 1f - ButtonSize, ButtonSize, ButtonSize), string.Empty, customActive);
			}
		}
	}

	/// <summary>
	/// Keypad route to resume; KeyPressed stays set for 0.2 s so OnGUI draws the pressed look.
	/// </summary>
	public virtual IEnumerator KeyPadEntry()
	{
		KeyPressed = true;
		StartCoroutine(ResumeLevel());
		yield return new WaitForSeconds(0.2f);
		KeyPressed = false;
	}

	public virtual void PauseGame()
	{
		Time.timeScale = 0;
		gamePaused = true;
		// Music drops to a fifth of the saved volume while paused; ResumeLevel restores the full
		// saved volume.
		Camera.main.audio.volume = 0.2f * PlayerPrefs.GetFloat("MusicVolume");
		audio.Play();
		if (JoystickOverlay != null)
		{
			Color color = this.JoystickOverlay.color;
			color.a = 0;
			this.JoystickOverlay.color = color;
		}
		PauseButton.active = false;
		TutorialScreen.renderer.enabled = true;
		TutorialBG.renderer.enabled = true;
		TutorialBGTop.renderer.enabled = true;
		TutorialBGBottom.renderer.enabled = true;
		TutorialScreen.renderer.material = TutorialMaterial;
		TitleText.text = Title;
		DescriptionText1.text = Description1;
		DescriptionText2.text = Description2;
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
	}

	public virtual IEnumerator ResumeLevel()
	{
		// Time must run before the wait, because WaitForSeconds counts scaled time and would never
		// end at a time scale of 0.
		Time.timeScale = 1;
		yield return new WaitForSeconds(0.2f);
		gamePaused = false;
		// The thumbstick returns only when the keypad is hidden, at twice the saved ButtonVisible
		// alpha, e.g. 0.25 gives 0.5.
		if (PlayerPrefs.GetInt("KeyPadVisible") == 0)
		{
			Color color = this.JoystickOverlay.color;
			color.a = PlayerPrefs.GetFloat("ButtonVisible") * 2;
			this.JoystickOverlay.color = color;
		}
		audio.Play();
		Camera.main.audio.volume = 1f * PlayerPrefs.GetFloat("MusicVolume");
		PauseButton.active = true;
		TutorialScreen.renderer.enabled = false;
		TutorialBG.renderer.enabled = false;
		TutorialBGTop.renderer.enabled = false;
		TutorialBGBottom.renderer.enabled = false;
		TitleText.text = string.Empty;
		DescriptionText1.text = string.Empty;
		DescriptionText2.text = string.Empty;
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
		if (LevelManager.LevelSelectScreen)
		{
			PlayerPrefs.SetInt(PrefFile, 0);
		}
		yield return new WaitForSeconds(0.25f);
		// Removing the object after a short delay stops its trigger from opening the pop-up again
		// in this scene.
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
