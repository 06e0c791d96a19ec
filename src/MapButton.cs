/*
 * Draws an invisible clickable area over a level marker on the map. When pressed, it publishes
 * that level through statics that MapRoboto and the load buttons read. Start unlocks the button
 * when its PlayerPrefs flag is 1 and sets a texture offset on the second material to show locked
 * or unlocked. Every unlocked button calls SetLevel in Start, so the unlocked button whose Start
 * runs last becomes the current level.
 */
using System;
using UnityEngine;

[Serializable]
public class MapButton : MonoBehaviour
{
	public Transform buttonObject;

	public Vector2 size = new Vector2(100, 100);

	public string buttonName;

	public string levelToLoad;

	public string prefsLevel;

	public int mapButtonID;

	public bool isOn;

	public bool isActive;

	public Transform labelObject;

	public GUIStyle customBarBG;

	private Vector3 screenPos;

	public static string currentLevel;

	public static string currentPrefsLevel;

	public static Vector3 currentMapPosition;

	public static string currentLevelName;

	public virtual void Start()
	{
		// Computed once, so the click area stays where the marker was when Start ran.
		screenPos = Camera.main.WorldToScreenPoint(buttonObject.position);
		if (PlayerPrefs.GetInt(prefsLevel) == 1)
		{
			isOn = true;
		}
		else
		{
			isOn = false;
		}
		if (isOn)
		{
			SetLevel();
			renderer.materials[1].SetTextureOffset("_MainTex", new Vector2(0, 0.8f));
		}
		else
		{
			renderer.materials[1].SetTextureOffset("_MainTex", new Vector2(0, 0));
		}
		// The MapButton pref chooses which button's position the map starts at.
		if (mapButtonID == PlayerPrefs.GetInt("MapButton"))
		{
			currentMapPosition = buttonObject.position;
			isActive = true;
		}
		else
		{
			isActive = false;
		}
	}

	public virtual void OnGUI()
	{
		// GUI rects measure y from the top and screen points from the bottom, hence Screen.height
		// minus y. The rect is centred on the marker.
		if (isOn && GUI.Button(new Rect((screenPos.x - (size.x / 2)), (Screen.height - screenPos.y - (size.y / 2)), size.x, size.y), string.Empty, customBarBG))
		{
			SetLevel();
		}
	}

	public virtual void SetLevel()
	{
		currentLevel = levelToLoad;
		currentLevelName = buttonName;
		currentPrefsLevel = prefsLevel;
		TextMesh LabelText = (TextMesh)labelObject.GetComponent(typeof(TextMesh));
		LabelText.text = (string.Empty + buttonName);
		currentMapPosition = buttonObject.position;
	}
}
