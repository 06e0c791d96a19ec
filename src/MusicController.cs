/*
 * Loads the music volume from PlayerPrefs, defaulting to 0.8, and can resume from a saved sample
 * position. With PlayOnStart set, playback waits until the HoverBoard renderer is visible, then
 * removes a BlackOverlayInGame on this object. GetAudioTime saves the current sample position
 * under MusicStartTime.
 */
using System;
using UnityEngine;

[Serializable]
public class MusicController : MonoBehaviour
{
	public bool PlayOnStart = true;

	public bool ContinueSound;

	public bool EndBoss;

	private GameObject PlayerObject;

	private bool Active;

	public virtual void Awake()
	{
		if (!PlayerPrefs.HasKey("MusicVolume"))
		{
			PlayerPrefs.SetFloat("MusicVolume", 0.8f);
		}
		audio.volume = PlayerPrefs.GetFloat("MusicVolume");
		if (ContinueSound && PlayerPrefs.HasKey("MusicStartTime"))
		{
			// timeSamples counts samples, not seconds, which matches what GetAudioTime stores.
			audio.timeSamples = PlayerPrefs.GetInt("MusicStartTime");
		}
		if (GameObject.Find("HoverBoard") != null)
		{
			PlayerObject = GameObject.Find("HoverBoard");
		}
		// Active starts true when PlayOnStart is off, so Update never plays the music or removes
		// the overlay.
		if (PlayOnStart)
		{
			Active = false;
		}
		else
		{
			Active = true;
		}
	}

	public virtual void Update()
	{
		if (!Active)
		{
			if (PlayerObject.renderer.isVisible && PlayOnStart)
			{
				// An end-boss controller marks itself active and removes the overlay without
				// starting playback.
				if (!EndBoss)
				{
					audio.Play();
				}
				Active = true;
				if (((BlackOverlayInGame)GetComponent(typeof(BlackOverlayInGame))) != null)
				{
					UnityEngine.Object.Destroy(((BlackOverlayInGame)GetComponent(typeof(BlackOverlayInGame))));
				}
			}
		}
	}

	public virtual void GetAudioTime()
	{
		PlayerPrefs.SetInt("MusicStartTime", audio.timeSamples);
	}
}
