// The language follows the system's UI culture: the how-to title, the splash's level name and tip,
// the English-only captions and the credits' readout, in five languages.
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class LanguageTest : GameTest
{
	[Theory]
	[InlineData("en-US", "EN", "HOW TO PLAY", 1f, "LEVEL 1-2", "English")]
	[InlineData("de-DE", "DE", "SO WIRD GESPIELT", 0.8f, "LEVEL 1-2", "German")]
	[InlineData("fr-FR", "FR", "COMMENT JOUER", 0.9f, "LEVEL 1-2", "French")]
	[InlineData("ja-JP", "JA", "", 1f, "", "Japanese")]
	[InlineData("zh-CN", "SC", "", 1f, "", "Chinese")]
	[InlineData("nl-NL", "EN", "HOW TO PLAY", 1f, "LEVEL 1-2", "Unknown")]
	public void ScreensShowTheSystemLanguage(string culture, string lang, string title, float scale, string levelName, string system)
	{
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		Language.Init();
		try
		{
			bool asian = lang == "JA" || lang == "SC";
			Load("HowToPlay");
			Assert.Equal(title, Get<TextMesh>("Text_HowToPlay").text);
			Assert.Equal(scale, Find("Text_HowToPlay").transform.localScale.x, 4);
			Assert.Equal(asian, Find("Text_PageCaption") == null);

			Engine.AddScene("Level1-2", () => { });
			LevelLoadDoor.LevelToLoadName = "LEVEL 1-2";
			LevelLoadDoor.currentLevel = "Level1-2";
			Load("LevelSplash");
			TextMesh name = Get<TextMesh>("Text_LevelName"), tip = Get<TextMesh>("Text_Tip");
			Assert.Equal(!asian, Find("Text_Loading") != null);
			Run(0.02f);
			Assert.Equal(levelName, name.text);
			Assert.Equal(lang == "EN", tip.text != "TIP");
			Run(0.5f);
			Assert.Equal("Level1-2", Application.loadedLevelName);

			Load("Credits");
			Run(0.02f);
			Assert.Contains(GUI.Drawn, l => l.Contains("\"" + system + "\""));
			Assert.Contains(GUI.Drawn, l => l.Contains("\"" + lang + "\""));
			Assert.Contains(GUI.Drawn, l => l.Contains("\"" + culture + "\""));
		}
		finally
		{
			CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
			Language.Init();
		}
	}
}
