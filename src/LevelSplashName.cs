/*
 * Shows the name of the level being loaded, read from LevelLoadDoor.LevelToLoadName, and blanks it
 * when the language is JA, KO, SC or TC.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelSplashName : MonoBehaviour
{
	public TextMesh GUItext;

	public LevelSplashName()
	{
	}

	public virtual void Start()
	{
		GUItext.text = LevelLoadDoor.LevelToLoadName;
		if (Language.useLang == LanguageCode.JA)
		{
			GUItext.text = string.Empty;
		}
		if (Language.useLang == LanguageCode.KO)
		{
			GUItext.text = string.Empty;
		}
		if (Language.useLang == LanguageCode.SC)
		{
			GUItext.text = string.Empty;
		}
		if (Language.useLang == LanguageCode.TC)
		{
			GUItext.text = string.Empty;
		}
	}
}
