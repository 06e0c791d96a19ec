/*
 * Collects per-level totals and shared references when a scene loads, then turns elapsed play time
 * into best times and display strings when the level ends. Awake resets the static counters,
 * counts tagged pickups and enemies and caches the player, so other scripts read these statics
 * rather than an instance. Start records the time that CalculateTime and CalculateTotalTime
 * subtract from Time.time, so either must run after Start. CalculateTime writes the per-level best
 * time, the display strings and the totals to PlayerPrefs under fixed keys.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class LevelManager : MonoBehaviour
{
	public bool isThisMapScreen;

	public bool isLockScreen;

	/// <summary>
	/// When set, the level time comes from Timer.timeLeft and a larger stored time counts as the
	/// better one.
	/// </summary>
	public bool Invaders;

	public bool GunRange;

	/// <summary>
	/// Set in Start and used as the zero point for both time calculations.
	/// </summary>
	private float startTime;

	private int minutes;

	private int seconds;

	public static float LevelEnemies;

	public static float LevelEnergy;

	public static float LevelGears;

	public static string displayTime;

	public static string displayTimeMin;

	public static string displayTimeSec;

	public static float levelTime;

	public static float EnergyCollected;

	public static float EnemiesKilled;

	public static string CurrentPrefsLevel;

	public static GameObject player;

	public static Collider playerCollider;

	public static Transform playerTransform;

	public static bool LevelSelectScreen;

	public static bool GunRangeLevel;

	public static bool LockScreen;

	/// <summary>
	/// Set true on the map screen and on the gun range, false everywhere else.
	/// </summary>
	public static bool NoEnergyDrain;

	public static bool EndBossLevel;

	public static GameObject NoiseNode;

	public static float LeftBorder;

	public static float RightBorder;

	public virtual void Awake()
	{
		// Statics outlive a scene load, so each flag and counter is reset here before this level's
		// values are set.
		NoEnergyDrain = false;
		LevelSelectScreen = isThisMapScreen;
		LockScreen = isLockScreen;
		EndBossLevel = false;
		GunRangeLevel = GunRange;
		if (isThisMapScreen)
		{
			PlayerControl.Halfway = false;
			NoEnergyDrain = true;
		}
		if (GunRange)
		{
			NoEnergyDrain = true;
		}
		LevelManager.levelTime = 0f;
		LevelManager.LevelEnergy = 0f;
		LevelManager.LevelEnemies = 0f;
		LevelManager.LevelGears = 0f;
		LevelManager.EnergyCollected = 0f;
		LevelManager.EnemiesKilled = 0f;
		// Only the four exact names below are counted, so a tagged object with any other name adds
		// nothing to either total.
		GameObject[] PickUps = GameObject.FindGameObjectsWithTag("PickUp");
		int i = 0;
		int pickUpCount = PickUps.Length;
		while (i < pickUpCount)
		{
			if (PickUps[i].name == "PickUp")
			{
				LevelManager.LevelEnergy += 1f;
			}
			if (PickUps[i].name == "EnergyBall")
			{
				LevelManager.LevelEnergy += 1f;
			}
			if (PickUps[i].name == "PickUpGear")
			{
				LevelManager.LevelGears += 1f;
			}
			if (PickUps[i].name == "Gear")
			{
				LevelManager.LevelGears += 1f;
			}
			i = i + 1;
		}
		int j = 0;
		GameObject[] EnemiesInLevel = GameObject.FindGameObjectsWithTag("Enemy");
		int length = EnemiesInLevel.Length;
		// LevelEnemies ends equal to the number of Enemy-tagged objects present when Awake runs.
		while (j < length)
		{
			LevelManager.LevelEnemies += 1f;
			j = j + 1;
		}
		MonoBehaviour.print(LevelManager.LevelEnemies);
		// Needs an active object named Player in the scene; its collider and transform are cached
		// for other scripts.
		LevelManager.player = GameObject.Find("Player");
		LevelManager.playerCollider = LevelManager.player.collider;
		LevelManager.playerTransform = LevelManager.player.transform;
		// The scene name becomes the key prefix for the best time, stored as the name plus "Time".
		LevelManager.CurrentPrefsLevel = Application.loadedLevelName;
		useGUILayout = false;
		// Assigned only when found; unlike the other statics it is not cleared first.
		if (GameObject.Find("NoiseNode") != null)
		{
			LevelManager.NoiseNode = GameObject.Find("NoiseNode");
		}
	}

	/// <summary>
	/// Reads the stored total and matches each threshold only on equality, so one call sends at
	/// most one achievement.
	/// </summary>
	public virtual void EnemyAchievements()
	{
		int EnemyNumber = PlayerPrefs.GetInt("TotalEnemiesDestroyed");
		if (EnemyNumber == 10)
		{
			SendAchievement("1008082");
		}
		if (EnemyNumber == 30)
		{
			SendAchievement("1008092");
		}
		if (EnemyNumber == 75)
		{
			SendAchievement("1006032");
		}
		if (EnemyNumber == 150)
		{
			SendAchievement("1008102");
		}
		if (EnemyNumber == 300)
		{
			SendAchievement("1008112");
		}
		if (EnemyNumber == 500)
		{
			SendAchievement("1008122");
		}
	}

	/// <summary>
	/// On iPhone the string ID goes straight to the unlock call; on Android it is parsed to an int
	/// and sent as a PostAchievement message to an object named AndroidOpenFeint, skipped if that
	/// object is absent. Other platforms send nothing.
	/// </summary>
	public virtual void SendAchievement(string Achievement)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			OpenFeint.UnlockAchievement(Achievement);
		}
		if (Application.platform == RuntimePlatform.Android)
		{
			int achievementID = UnityBuiltins.parseInt(Achievement);
			if (GameObject.Find("AndroidOpenFeint") != null)
			{
				GameObject openFeint = GameObject.Find("AndroidOpenFeint");
				openFeint.SendMessage("PostAchievement", achievementID);
			}
		}
	}

	public virtual void Start()
	{
		startTime = Time.time;
	}

	/// <summary>
	/// Adds this session's seconds to the stored whole-second total and truncates: 12.7 s on top of
	/// 100 stores 112, while levelTime keeps 112.7.
	/// </summary>
	public virtual void CalculateTotalTime()
	{
		MonoBehaviour.print((Time.time - startTime));
		LevelManager.levelTime = (Time.time - startTime + PlayerPrefs.GetInt("TotalTimePlayed"));
		PlayerPrefs.SetInt("TotalTimePlayed", checked((int)(LevelManager.levelTime)));
	}

	public virtual void CalculateTime()
	{
		// Added to rather than assigned, so any value already in levelTime is carried into the
		// result.
		LevelManager.levelTime += (Time.time - startTime);
		float totalTime = (LevelManager.levelTime + PlayerPrefs.GetInt("TotalTimePlayed"));
		PlayerPrefs.SetInt("TotalTimePlayed", checked((int)(totalTime)));
		if (Invaders)
		{
			LevelManager.levelTime = Timer.timeLeft;
		}
		string TimeString = (LevelManager.CurrentPrefsLevel + "Time");
		// The first result is stored as is; after that it replaces the stored one only if better.
		// With 60 stored and 55 now, a normal level stores 55 while an Invaders level keeps 60.
		if (!PlayerPrefs.HasKey(TimeString))
		{
			PlayerPrefs.SetFloat(TimeString, LevelManager.levelTime);
		}
		else
		{
			if (Invaders)
			{
				if (LevelManager.levelTime > PlayerPrefs.GetFloat(TimeString))
				{
					PlayerPrefs.SetFloat(TimeString, LevelManager.levelTime);
				}
			}
			else
			{
				if (LevelManager.levelTime < PlayerPrefs.GetFloat(TimeString))
				{
					PlayerPrefs.SetFloat(TimeString, LevelManager.levelTime);
				}
			}
		}
		float BestTime = PlayerPrefs.GetFloat(TimeString);
		// Works in hundredths: 83.45 s becomes 8345, giving 1 minute, 23 seconds and a tenths
		// digit of 4.5, floored so it prints as "1:23.4" (83.97 s gives "1:23.9").
		BestTime *= 100f;
		int BestTimeMinutes = Mathf.FloorToInt((BestTime / 6000));
		int BestTimeSeconds = Mathf.FloorToInt(((BestTime % 6000) / 100));
		float BestTimeTenths = Mathf.FloorToInt((BestTime % 100) / 10);
		string displayTimeBest = string.Format("{0:0}:{1:00}.{2:0}", BestTimeMinutes, BestTimeSeconds, BestTimeTenths);
		string displayTimeMinBest = string.Format("{0:0}", BestTimeMinutes);
		string displayTimeSecBest = string.Format("{0:00}", BestTimeSeconds);
		// levelTime stays in hundredths after this, so the levelTime pref holds 8345 for 83.45 s
		// while the best-time pref stays in seconds.
		LevelManager.levelTime *= 100f;
		// The int cast truncates, which matches flooring for the non-negative times used here.
		minutes = checked((int)(LevelManager.levelTime / 6000));
		seconds = checked((int)((LevelManager.levelTime % 6000) / 100));
		float tenths = Mathf.FloorToInt((LevelManager.levelTime % 100) / 10);
		LevelManager.displayTime = string.Format("{0:0}:{1:00}.{2:0}", minutes, seconds, tenths);
		LevelManager.displayTimeMin = string.Format("{0:0}", minutes);
		LevelManager.displayTimeSec = string.Format("{0:00}", seconds);
		PlayerPrefs.SetString("displayTimeBest", displayTimeBest);
		PlayerPrefs.SetString("displayTimeMinBest", displayTimeMinBest);
		PlayerPrefs.SetString("displayTimeSecBest", displayTimeSecBest);
		PlayerPrefs.SetString("displayTime", LevelManager.displayTime);
		PlayerPrefs.SetString("displayTimeMin", LevelManager.displayTimeMin);
		PlayerPrefs.SetString("displayTimeSec", LevelManager.displayTimeSec);
		PlayerPrefs.SetFloat("levelTime", LevelManager.levelTime);
		PlayerPrefs.SetFloat("LevelEnergy", LevelManager.LevelEnergy);
		PlayerPrefs.SetFloat("EnergyCollected", LevelManager.EnergyCollected);
		PlayerPrefs.SetFloat("LevelEnemies", LevelManager.LevelEnemies);
		PlayerPrefs.SetFloat("EnemiesKilled", LevelManager.EnemiesKilled);
		PlayerPrefs.SetFloat("LevelGears", LevelManager.LevelGears);
		PlayerPrefs.SetFloat("GearsCollected", PlayerControl.TotalGears);
	}
}
