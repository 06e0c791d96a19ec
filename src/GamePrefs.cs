/*
 * Saves MusicVolume to PlayerPrefs and copies FPS into a static that FrameRate reads in its own
 * Awake, so this Awake must run first.
 */
using UnityEngine;

[System.Serializable]
public class GamePrefs : MonoBehaviour {

	public float MusicVolume = 1.0f;
	public bool FPS = true;
	public static bool FPS_Prefs;

	public void Awake ()
	{
		PlayerPrefs.SetFloat("MusicVolume", MusicVolume);	
		FPS_Prefs = FPS;
	}

	public void Start ()
	{
	}
}
