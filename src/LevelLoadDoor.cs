/*
 * A door that loads a scene when the player walks in, but only after its child trigger has opened
 * it. LevelLoadDoorTrigger sends OpenDoor and CloseDoor, which set DoorActive, and OnTriggerEnter
 * acts only while DoorActive is set. Level-select doors open when their target level's saved value
 * is above 0, or when they are new-game or continue doors. In-level doors always open and mark
 * LevelToUnlock before loading. The static currentLevel and LevelToLoadName carry the chosen level
 * into later scenes.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelLoadDoor : MonoBehaviour
{
	public string LevelToLoad;

	public string LevelToLoadScreenName;

	public string LevelToUnlock;

	public int LeaderBoardID;

	public bool NewGame;

	public bool NewGameUnlockedAll;

	public bool Continue;

	public bool LevelSelectDoor;

	public GameObject DoorMesh;

	public GameObject LockMesh;

	/// <summary>
	/// The results screen uses this as the PlayerPrefs key for the level's medal value.
	/// </summary>
	public static string currentLevel;

	public static string LevelToLoadName;

	private bool DoorActive;

	private bool ContinueOpen;

	private GameObject player;

	private GameObject RunTimeScripts;

	public LevelLoadDoor() {}

	public virtual void Awake()
	{
		if (LevelSelectDoor)
		{
			if (Continue)
			{
				if (!PlayerPrefs.HasKey("Continue"))
				{
					ContinueOpen = false;
				}
				else
				{
					ContinueOpen = true;
					LockMesh.renderer.enabled = false;
				}
			}
			if (Continue && PlayerPrefs.GetInt("Continue") == 1)
			{
				ContinueOpen = true;
			}
			// A value above 0 means the level is unlocked; level-select doors must have a
			// LockMesh.
			if (PlayerPrefs.GetInt(LevelToLoad) > 0)
			{
				LockMesh.renderer.enabled = false;
			}
			if (NewGame)
			{
				LockMesh.renderer.enabled = false;
			}
		}
		else if (LockMesh != null)
		{
			LockMesh.renderer.enabled = false;
		}
		if (GameObject.Find("Player") != null)
		{
			player = GameObject.Find("Player");
		}
		if (GameObject.Find("RunTimeScripts") != null)
		{
			RunTimeScripts = GameObject.Find("RunTimeScripts");
		}
		DoorActive = false;
	}

	public virtual void OnTriggerEnter()
	{
		if (DoorActive)
		{
			if (LevelSelectDoor)
			{
				if (NewGame)
				{
					if (!PlayerPrefs.HasKey("Continue"))
					{
						gameObject.SendMessage("NewGameSetUp");
						Application.LoadLevel("LevelSelect_W1");
					}
					else
					{
						Application.LoadLevel(LevelToLoad);
					}
				}
				else
				{
					PlayerPrefs.SetInt("LeaderBoardID", LeaderBoardID);
					PlayerPrefs.SetInt("MusicStartTime", 0);
					LevelToLoadName = LevelToLoadScreenName;
					// The world-map name gets the saved WorldMap number appended, e.g. 2 gives
					// LevelSelect_W2; this changes the field itself, so a later entry appends a
					// second number.
					if (LevelToLoad == "LevelSelect_W")
					{
						LevelToLoad = LevelToLoad + PlayerPrefs.GetInt("WorldMap");
					}
					currentLevel = LevelToLoad;
					Application.LoadLevel("LevelSplash");
				}
			}
			else
			{
				if (LevelToUnlock != string.Empty)
				{
					// Only a level still at 0 is set to 1, so a medal value saved earlier is kept.
					if (PlayerPrefs.GetInt(LevelToUnlock) == 0)
					{
						PlayerPrefs.SetInt(LevelToUnlock, 1);
					}
				}
				PlayerControl.Halfway = false;
				// Needs a RunTimeScripts object, found in Awake; without it this line throws and
				// the level does not load.
				RunTimeScripts.SendMessage("CalculateTime");
				Application.LoadLevel(LevelToLoad);
			}
		}
	}

	public virtual void OpenDoor()
	{
		if (LevelSelectDoor)
		{
			if (PlayerPrefs.GetInt(LevelToLoad) > 0 || (NewGame || (ContinueOpen || NewGameUnlockedAll)))
			{
				DoorActive = true;
				if (DoorMesh != null)
				{
					DoorMesh.animation.Play("DoorOpen");
				}
			}
		}
		else
		{
			// In-level doors open unconditionally once triggered; LevelManager.player must be set.
			LevelManager.player.SendMessage("ShowGears");
			if (LockMesh != null)
			{
				LockMesh.animation.Play();
			}
			DoorActive = true;
			if (DoorMesh != null)
			{
				DoorMesh.animation.Play("DoorOpen");
			}
			audio.Play();
		}
	}

	public virtual void TurnOffLock()
	{
		if (LockMesh != null) LockMesh.renderer.enabled = false;
	}

	public virtual void CloseDoor()
	{
		if (DoorActive)
		{
			DoorActive = false;
			if (DoorMesh != null)
			{
				DoorMesh.animation.Play("DoorClose");
			}
		}
	}

	public new virtual void Main() {}
}
