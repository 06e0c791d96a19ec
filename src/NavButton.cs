/*
 * Draws a scaled on-screen button that plays its sound and runs one configured action when
 * pressed, or when a KeyPadEntry message arrives. The action either plays the intro movie, returns
 * to a stored scene, or loads a scene after optional resets and an achievement. Start converts the
 * Inspector values to pixels once, so later changes to screen size are not followed. ButtonActive
 * blocks repeat presses through the 0.2 s delay, and only the movie path sets it back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class NavButton : MonoBehaviour
{
	/// <summary>
	/// A percent of screen width or height before Start, and pixels after it.
	/// </summary>
	public int percentageX = 5;

	public int percentageY = 5;

	public int paddingX;

	public int paddingY;

	/// <summary>
	/// Both axes are in thousandths of screen width, so the button keeps its shape: 100 x 100 on a
	/// 960-wide screen becomes 96 x 96.
	/// </summary>
	public Vector2 size = new Vector2(100, 100);

	public string buttonName;

	public string levelToLoad;

	public bool loadSelected;

	public bool ResetHalfway;

	public bool NewGame;

	public bool Visible = true;

	public bool RestartMusic;

	public bool UseBackPref;

	public bool PlayIntroVideo;

	public bool WinGame;

	public GUIStyle customBarBG;

	public GUIStyle customActive;

	private bool ButtonActive = true;

	private bool KeyPressed;

	public virtual void Start()
	{
		ButtonActive = true;
		Time.timeScale = 1;
		// Integer math: 5 percent of a 480-pixel height gives 24.
		percentageX = (Screen.width * percentageX) / 100;
		percentageY = (Screen.height * percentageY) / 100;
		size.x = ((size.x / 1000) * Screen.width);
		size.y = ((size.y / 1000) * Screen.width);
		paddingX = (paddingX * Screen.width) / 1000;
		paddingY = (paddingY * Screen.width) / 1000;
	}

	public virtual void OnGUI()
	{
		if (Visible)
		{
			// RepeatButton reports true on every frame it is held. ExecuteButton clears
			// ButtonActive before its first yield, so a hold starts only one run. The rect's
			// bottom edge sits at percentageY.
			if (GUI.RepeatButton(new Rect((percentageX + paddingX), (percentageY - size.y + paddingY), size.x, size.y), buttonName, customBarBG) && ButtonActive)
			{
				StartCoroutine(ExecuteButton());
			}
			// For 0.2 s after a keypad press, a second copy is drawn over the button in the active
			// style.
			if (KeyPressed)
			{
				GUI.RepeatButton(new Rect((percentageX + paddingX), (percentageY - size.y + paddingY), size.x, size.y), buttonName, customActive);
			}
		}
	}

	public virtual IEnumerator ExecuteButton()
	{
		audio.Play();
		ButtonActive = false;
		yield return new WaitForSeconds(0.2f);
		if (PlayIntroVideo)
		{
			// Plays unless PlayVideos has been stored as something other than 1.
			if (!PlayerPrefs.HasKey("PlayVideos") || PlayerPrefs.GetInt("PlayVideos") == 1)
			{
				iPhoneUtils.PlayMovie("Final_Intro.mp4", Color.black, iPhoneMovieControlMode.CancelOnTouch);
			}
			yield return new WaitForSeconds(1.0f);
			ButtonActive = true;
			yield break;
		}
		if (ResetHalfway)
		{
			PlayerControl.Halfway = false;
		}
		if (NewGame)
		{
			gameObject.SendMessage("NewGameSetUp");
		}
		if (levelToLoad == "LevelSelect_W")
		{
			// Appends the saved world number, so "LevelSelect_W" with WorldMap 2 becomes
			// "LevelSelect_W2".
			levelToLoad = (string.Empty + levelToLoad + PlayerPrefs.GetInt("WorldMap"));
		}
		// Saves the music position before leaving the scene, and is ignored if the main camera has
		// no receiver.
		Camera.main.SendMessage("GetAudioTime", SendMessageOptions.DontRequireReceiver);
		if (RestartMusic)
		{
			// Must follow the save above so that it overwrites the just-stored position with 0.
			PlayerPrefs.SetInt("MusicStartTime", 0);
		}
		if (UseBackPref)
		{
			MonoBehaviour.print(PlayerPrefs.GetString("BackButton"));
			// The back path loads the stored scene name and skips the achievement and the normal
			// load.
			Application.LoadLevel(PlayerPrefs.GetString("BackButton"));
			yield break;
		}
		if (WinGame)
		{
			SendAchievement("1008212");
		}
		// loadSelected loads the level last chosen on the map instead of levelToLoad.
		if (loadSelected)
		{
			Application.LoadLevel(MapButton.currentLevel);
		}
		else
		{
			Application.LoadLevel(levelToLoad);
		}
	}

	public virtual void MakeVisible()
	{
		Visible = true;
	}

	public virtual IEnumerator KeyPadEntry()
	{
		KeyPressed = true;
		if (ButtonActive)
		{
			StartCoroutine(ExecuteButton());
		}
		yield return new WaitForSeconds(0.2f);
		KeyPressed = false;
	}

	public virtual void SendAchievement(string Achievement)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			OpenFeint.UnlockAchievement(Achievement);
		}
		if (Application.platform == RuntimePlatform.Android)
		{
			int achievementID = UnityBuiltins.parseInt(Achievement);
			if (GameObject.Find("AndroidOpenFeint") != null)
			{
				GameObject openFeint = GameObject.Find("AndroidOpenFeint");
				openFeint.SendMessage("PostAchievement", achievementID);
			}
		}
	}
}
