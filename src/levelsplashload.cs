/*
 * On the splash scene, plays the intro movie once before LEVEL 1-1, then starts loading
 * LevelLoadDoor.currentLevel in the background.
 */
using System;
using UnityEngine;

[Serializable]
public class levelsplashload : MonoBehaviour
{
	public AsyncOperation async;
	private int timeIncrement;
	private bool isActive = true;

	public virtual void Start()
	{
		// Clearing IntroVideo before playing makes the intro happen once; the screen is first
		// turned to the held landscape side, and a missing PlayVideos key counts as on.
		if (PlayerPrefs.GetInt("IntroVideo") > 0 && LevelLoadDoor.LevelToLoadName == "LEVEL 1-1")
		{
			PlayerPrefs.SetInt("IntroVideo", 0);
			if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft && Screen.orientation != ScreenOrientation.LandscapeLeft)
			{
				Screen.orientation = ScreenOrientation.LandscapeLeft;
			}
			if (Input.deviceOrientation == DeviceOrientation.LandscapeRight && Screen.orientation != ScreenOrientation.LandscapeRight)
			{
				Screen.orientation = ScreenOrientation.LandscapeRight;
			}
			if (!PlayerPrefs.HasKey("PlayVideos") || PlayerPrefs.GetInt("PlayVideos") == 1)
			{
				iPhoneUtils.PlayMovie("Final_Intro.mp4", Color.black, iPhoneMovieControlMode.Hidden);
			}
		}
		PlayerPrefs.SetInt("MusicStartTime", 0);
		// Memory is collected before the background load starts; the running operation is kept in
		// async.
		GC.Collect();
		async = Application.LoadLevelAsync(LevelLoadDoor.currentLevel);
	}

	public virtual void Main()
	{
	}
}
