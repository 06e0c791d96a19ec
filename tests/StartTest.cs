// The start: the title menu as the example's loader builds it.
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTest : GameTest
{
	[Fact]
	public void TitleMenuWritesFirstRunDefaultsAndShowsTheMenuOnceTheWipeTurnsTheGuiOn()
	{
		Load("TitleMenu");
		Engine.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("Continue"));
		Assert.Equal("TitleMenu", PlayerPrefs.GetString("BackButton"));
		Assert.DoesNotContain(GUI.Drawn, l => l.Contains("New Game"));
		Run(2f);
		Assert.Contains(GUI.Drawn, l => l.Contains("New Game"));
		Assert.True(Camera.main.audio.isPlaying);
		Assert.False(Find("FPS") != null);
		Assert.Empty(Errors);
	}
}
