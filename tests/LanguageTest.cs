// The screens in the chosen language: the how-to title, the splash's level name and tip, the
// English-only captions and the credits' readout of the system language, in five languages.
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Loads the how-to, level splash and credits screens once for each culture, setting the .NET UI
/// culture and the game's Language fields first. The finally block puts the UI culture back to
/// invariant and useLang back to English, so a failed row does not leave them set for the next
/// test.
/// </summary>
public class LanguageTest : GameTest
{
	[Theory]
	[InlineData("en-US", "EN", "HOW TO PLAY", 1f, "LEVEL 1-2", "English")]
	[InlineData("de-DE", "DE", "SO WIRD GESPIELT", 0.8f, "LEVEL 1-2", "German")]
	[InlineData("fr-FR", "FR", "COMMENT JOUER", 0.9f, "LEVEL 1-2", "French")]
	[InlineData("ja-JP", "JA", "", 1f, "", "Japanese")]
	[InlineData("zh-CN", "SC", "", 1f, "", "Chinese")]
	public void ScreensShowTheSystemLanguage(string culture, string lang, string title, float scale, string levelName, string system)
	{
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		Language.useLang = System.Enum.Parse<LanguageCode>(lang);
		Language.currentCulture = culture;
		try
		{
			// Japanese and Simplified Chinese rows expect an empty title and level name, no page
			// caption and no loading text.
			bool asian = lang == "JA" || lang == "SC";
			Load("HowToPlay");
			Assert.Equal(title, Get<TextMesh>("Text_HowToPlay").text);
			Assert.Equal(scale, Find("Text_HowToPlay").transform.localScale.x, 4);
			Assert.Equal(asian, Find("Text_PageCaption") == null);

			// The splash takes the name it shows and the scene it loads from these statics.
			LevelLoadDoor.LevelToLoadName = "LEVEL 1-2";
			LevelLoadDoor.currentLevel = "Level1-2";
			Load("LevelSplash");
			TextMesh name = Get<TextMesh>("Text_LevelName"), tip = Get<TextMesh>("Text_Tip");
			Assert.Equal(!asian, Find("Text_Loading") != null);
			Run(0.02f);
			Assert.Equal(levelName, name.text);
			// Only English replaces the tip's placeholder text TIP.
			Assert.Equal(lang == "EN", tip.text != "TIP");
			Run(0.5f);
			Assert.Equal("Level1-2", Application.loadedLevelName);

			Load("Credits");
			Run(0.02f);
			// Credits draw the system language, the language code and the culture as quoted
			// labels.
			Assert.Contains(GUI.Drawn, l => l.Contains("\"" + system + "\""));
			Assert.Contains(GUI.Drawn, l => l.Contains("\"" + lang + "\""));
			Assert.Contains(GUI.Drawn, l => l.Contains("\"" + culture + "\""));
		}
		finally
		{
			CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
			Language.useLang = LanguageCode.EN;
		}
	}
}
