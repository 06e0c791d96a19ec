/*
 * Fills a TextMesh with the localized string for StringID and, for any non-English language,
 * stretches the object horizontally by a per-language factor set in the Inspector. The text is
 * blanked for JA, KO, SC and TC, and for every non-English language when EN_Only is set.
 */
using System;
using UnityEngine;

[Serializable]
public class LocalizeText : MonoBehaviour
{
	public TextMesh TextObject;

	public string StringID;

	/// <summary>
	/// Multiplies the existing x scale once in Awake: an x scale of 2 with DE at 0.8 becomes 1.6.
	/// </summary>
	public float DE = 1f;

	public float ES = 1f;

	public float FR = 1f;

	public float IT = 1f;

	public float PT = 1f;

	public bool EN_Only;

	/// <summary>
	/// Stays 1 for languages without a factor field, such as JA or KO, so their x scale is
	/// unchanged.
	/// </summary>
	private float Scale = 1f;

	public LocalizeText()
	{
	}

	public virtual void Awake()
	{
		TextObject.text = Language.Get(StringID);
		if (Language.useLang != LanguageCode.EN)
		{
			if (Language.useLang == LanguageCode.DE)
			{
				Scale = DE;
			}
			if (Language.useLang == LanguageCode.ES)
			{
				Scale = ES;
			}
			if (Language.useLang == LanguageCode.FR)
			{
				Scale = FR;
			}
			if (Language.useLang == LanguageCode.IT)
			{
				Scale = IT;
			}
			if (Language.useLang == LanguageCode.PT)
			{
				Scale = PT;
			}
			float scaledX = (this.transform.localScale.x * Scale);
			Vector3 v = this.transform.localScale;
			v.x = scaledX;
			this.transform.localScale = v;
			if (Language.useLang == LanguageCode.JA)
			{
				TextObject.text = string.Empty;
			}
			if (Language.useLang == LanguageCode.KO)
			{
				TextObject.text = string.Empty;
			}
			if (Language.useLang == LanguageCode.SC)
			{
				TextObject.text = string.Empty;
			}
			if (Language.useLang == LanguageCode.TC)
			{
				TextObject.text = string.Empty;
			}
			// English never reaches this check, so EN_Only text still shows in English.
			if (EN_Only)
			{
				TextObject.text = string.Empty;
			}
		}
	}
}
