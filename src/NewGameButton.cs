/*
 * Draws a scaled button that starts a fresh save. Pressing it wipes every PlayerPrefs key, writes
 * starting stats and unlocks, then loads either levelToLoad with the world number appended or the
 * level selected on the map. The button shows only while AnimationEvents.guiOn is set and guiID is
 * not above its ID. ContinuePrefValues loads the saved world into the static World instead of
 * resetting it.
 */
using System;
using UnityEngine;

[Serializable]
public class NewGameButton : MonoBehaviour
{
	public int percentageX = 5;

	public int percentageY = 5;

	public int paddingX;

	public int paddingY;

	public Vector2 size = new Vector2(100, 100);

	public string buttonName;

	public string levelToLoad;

	public string wipeAnimationName;

	public bool loadSelected;

	public int ID;

	public GameObject curtain;

	public GUIStyle customBarBG;

	/// <summary>
	/// Shared by every instance and appended to levelToLoad when a button is pressed.
	/// </summary>
	public static int World;

	public virtual void Start()
	{
		Time.timeScale = 1;
		percentageX = (Screen.width * percentageX) / 100;
		percentageY = (Screen.height * percentageY) / 100;
		size.x = ((size.x / 1000) * Screen.width);
		// Unlike NavButton, the padding is not scaled here and is used as raw pixels.
		size.y = ((size.y / 1000) * Screen.width);
	}

	public virtual void OnGUI()
	{
		if (!AnimationEvents.guiOn)
		{
			return;
		}
		// A button with ID 3 shows while guiID is 3 or less.
		if (AnimationEvents.guiID > ID)
		{
			return;
		}
		if (GUI.Button(new Rect((percentageX + paddingX), (percentageY - size.y + paddingY), size.x, size.y), buttonName, customBarBG))
		{
			SetPlayerPrefValues();
			// SetPlayerPrefValues has just set World to 1, so a levelToLoad of "X" becomes "X1".
			levelToLoad = (levelToLoad + World);
			if (loadSelected)
			{
				Application.LoadLevel(MapButton.currentLevel);
			}
			else
			{
				Application.LoadLevel(levelToLoad);
			}
		}
	}

	public virtual void ContinuePrefValues()
	{
		World = PlayerPrefs.GetInt("WorldMap");
		MonoBehaviour.print(World);
	}

	public virtual void SetPlayerPrefValues()
	{
		// Clears every key, including the music volume and all best times, before the defaults
		// below are written.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("FirstPlay", 1);
		PlayerPrefs.SetFloat("Life", 1f);
		PlayerPrefs.SetFloat("Speed", 1f);
		PlayerPrefs.SetFloat("Hover", 1f);
		PlayerPrefs.SetFloat("Gun", 1f);
		PlayerPrefs.SetInt("PlayerCoins", 0);
		PlayerPrefs.SetInt("Player Bullets", 25);
		// Starts the map at the button whose mapButtonID is 1.
		PlayerPrefs.SetInt("MapButton", 1);
		PlayerPrefs.SetInt("WorldMap", 1);
		World = 1;
		// A value of 1 is what MapButton.Start treats as unlocked.
		PlayerPrefs.SetInt("Level0-1", 1);
		PlayerPrefs.SetInt("Level1-1", 1);
		PlayerPrefs.SetInt("Level1-2", 1);
		PlayerPrefs.SetInt("Level1-3", 1);
		PlayerPrefs.SetInt("Level1-4", 1);
		PlayerPrefs.SetInt("Level1-5", 1);
		PlayerPrefs.SetInt("Level1-6", 1);
		PlayerPrefs.SetInt("Level1-7", 1);
		PlayerPrefs.SetInt("Level1-8", 1);
		PlayerPrefs.SetInt("Level1-9", 1);
		PlayerPrefs.SetInt("Level1-10", 1);
		PlayerPrefs.SetInt("Level2-1", 1);
		PlayerPrefs.SetInt("Level2-2", 1);
		PlayerPrefs.SetInt("Level2-3", 1);
		PlayerPrefs.SetInt("Level2-4", 1);
		PlayerPrefs.SetInt("Level2-5", 1);
		PlayerPrefs.SetInt("Level2-6", 1);
		PlayerPrefs.SetInt("Level2-7", 1);
		PlayerPrefs.SetInt("Level2-8", 1);
		PlayerPrefs.SetInt("Level2-9", 1);
		PlayerPrefs.SetInt("Level2-10", 1);
		PlayerPrefs.SetInt("Level3-1", 1);
		PlayerPrefs.SetInt("Level3-2", 1);
		PlayerPrefs.SetInt("Level3-3", 1);
		PlayerPrefs.SetInt("Level3-4", 1);
		PlayerPrefs.SetInt("Level3-5", 1);
		PlayerPrefs.SetInt("Level3-6", 1);
		PlayerPrefs.SetInt("Level3-7", 1);
		PlayerPrefs.SetInt("Level3-8", 1);
		PlayerPrefs.SetInt("Level3-9", 1);
		PlayerPrefs.SetInt("Level3-10", 1);
	}
}
