// The start: the once-at-start settings and the title menu as the example's loaders build them.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds the start scenes, then loads the title menu to check the values it saves on a
/// first run, the menu that appears once the wipe turns the GUI on, and a music volume that carries
/// over into a level.
/// </summary>
public class StartTest : GameTest
{
	public StartTest() { Engine.Build(Scenes.GameStart); }

	[Fact]
	public void TitleMenuWritesFirstRunDefaultsAndShowsTheMenuOnceTheWipeTurnsTheGuiOn()
	{
		Load("TitleMenu");
		// One frame is enough to save the defaults, but the menu is not drawn yet.
		Engine.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("Continue"));
		Assert.Equal("TitleMenu", PlayerPrefs.GetString("BackButton"));
		Assert.DoesNotContain(GUI.Drawn, l => l.Contains("New Game"));
		Run(2f);
		Assert.Contains(GUI.Drawn, l => l.Contains("New Game"));
		Assert.True(Camera.main.audio.isPlaying);
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("MusicVolume"));
		Assert.False(Find("FPS") != null);
		Assert.Empty(Errors);
	}

	[Fact]
	public void TheMusicVolumeSetInOptionsLastsPastTheTitleIntoALevel()
	{
		Load("TitleMenu");
		Run(1);
		Click("Options");
		Run(0.3f);
		// Two presses take the volume from 0.8 to 0.4, which is 0.2 per press.
		for (int i = 0; i < 2; i++) { Click("Button_MusicDown]"); Run(0.6f); }
		Click("Back");
		Run(0.3f);
		Assert.Equal("TitleMenu", Application.loadedLevelName);
		Load("Level1-1");
		Run(0.1f);
		// The volume is compared to four decimal places.
		Assert.Equal(0.4f, Camera.main.audio.volume, 4);
	}
}
