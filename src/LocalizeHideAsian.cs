/*
 * Turns off its GameObject in Awake when the current language is JA, KO, TC or SC; other languages
 * leave it active.
 */
using System;
using UnityEngine;

[Serializable]
public class LocalizeHideAsian : MonoBehaviour
{
	public virtual void Awake()
	{
		if (Language.useLang == LanguageCode.JA || Language.useLang == LanguageCode.KO || Language.useLang == LanguageCode.TC || Language.useLang == LanguageCode.SC)
		{
			this.gameObject.active = false;
		}
	}
}
