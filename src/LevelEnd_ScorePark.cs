/*
 * Turns the result of one of three mini-game modes, chosen by the Invaders, Rings and Range flags,
 * into a level score and adds it to the saved player points. It then animates both numbers
 * counting up and shows a coin medal and robot face. Start works out levelScore and newPlayerScore
 * and writes the new total to PlayerPrefs at once, then sets StartTally after half a second.
 * Update runs three stages in strict order: the level-score tally, the total tally, then a
 * one-time reward step, each gated by the completion flag of the stage before. With an online user
 * logged in, the reward step also shows leaderboard buttons and posts achievements.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelEnd_ScorePark : MonoBehaviour
{
	/// <summary>
	/// More than one mode flag can be set; each later block in Start overwrites levelScore and the
	/// time texts.
	/// </summary>
	public bool Invaders;

	public bool Rings;

	public bool Range;

	public Transform guiPoints;

	public Transform guiTimeMin;

	public Transform guiTimeSec;

	public Transform guiLevelPoints;

	public Transform guiTotalPoints;

	public Transform guiTimeMinBest;

	public Transform guiTimeSecBest;

	public Transform guiLevelPointsBest;

	public GameObject CoinObject;

	public Material OutlineMaterial;

	public Material BronzeMaterial;

	public Material SilverMaterial;

	public Material GoldMaterial;

	public GameObject RobotoHeadObject;

	public GameObject RobotoEyeObject;

	/// <summary>
	/// Index into the head renderer's material array whose main texture is swapped for the medal
	/// face.
	/// </summary>
	public int FaceMaterialID;

	public int EyeMaterialID;

	/// <summary>
	/// Indexed 0 to 2 by medal tier (bronze, silver, gold); EyeTextures uses 0 for bronze and
	/// silver and 1 for gold.
	/// </summary>
	public Texture[] FaceTextures;

	public Texture[] EyeTextures;

	public GameObject NextButton;

	public GameObject RetryButton;

	public GameObject SubmitButton;

	public GameObject LeaderBoardButton;

	public GameObject SubmitText;

	public GameObject LeaderText;

	public GameObject BoardText;

	public AudioClip TallySound;

	public AudioClip RewardSound;

	public GameObject GoldNumber;

	public TextMesh GoldTextNumber;

	public GameObject GoldX;

	public GameObject GoldCoin;

	private TextMesh guiPointsTextMesh;

	private TextMesh guiTimeMinTextMesh;

	private TextMesh guiTimeSecTextMesh;

	private TextMesh guiLevelPointsTextMesh;

	private TextMesh guiEnergyTextMesh;

	private TextMesh guiEnemyTextMesh;

	private TextMesh guiTotalPointsTextMesh;

	private TextMesh guiTimeMinTextMeshBest;

	private TextMesh guiTimeSecTextMeshBest;

	private TextMesh guiEnergyTextMeshBest;

	private TextMesh guiEnemyTextMeshBest;

	private TextMesh guiLevelPointsTextMeshBest;

	private bool StartTally;

	/// <summary>
	/// Minimum seconds between count-up steps; a step runs at most once per frame, so at high rates
	/// the frame rate sets the speed.
	/// </summary>
	private float TallyRate;

	private int levelEnergy;

	private int levelEnemies;

	private int levelScore;

	private int newPlayerScore;

	private bool ScoreTallyComplete;

	/// <summary>
	/// Time.time after which the next level-score step may run; TotalTallyUpdate plays the same
	/// role for the total.
	/// </summary>
	private float ScoreTallyUpdate;

	private int ScoreTally;

	private bool TotalTallyComplete;

	private float TotalTallyUpdate;

	private int TotalTally;

	private bool CoinComplete;

	/// <summary>
	/// Set when this round becomes the stored best for the level; decides whether the submit button
	/// appears.
	/// </summary>
	private bool NewBestScore;

	private int CurrentCoins;

	private GameObject LocalSubmit;

	private GameObject LocalLeader;

	public LevelEnd_ScorePark()
	{
		TallyRate = 0.010f;
	}

	public virtual void Awake()
	{
		guiPointsTextMesh = (TextMesh)guiPoints.GetComponent(typeof(TextMesh));
		guiTimeMinTextMesh = (TextMesh)guiTimeMin.GetComponent(typeof(TextMesh));
		guiTimeSecTextMesh = (TextMesh)guiTimeSec.GetComponent(typeof(TextMesh));
		guiLevelPointsTextMesh = (TextMesh)guiLevelPoints.GetComponent(typeof(TextMesh));
		guiTotalPointsTextMesh = (TextMesh)guiTotalPoints.GetComponent(typeof(TextMesh));
		guiTimeMinTextMeshBest = (TextMesh)guiTimeMinBest.GetComponent(typeof(TextMesh));
		guiTimeSecTextMeshBest = (TextMesh)guiTimeSecBest.GetComponent(typeof(TextMesh));
		guiLevelPointsTextMeshBest = (TextMesh)guiLevelPointsBest.GetComponent(typeof(TextMesh));
		SubmitButton.active = false;
		LeaderBoardButton.active = false;
		SubmitText.active = false;
		LeaderText.active = false;
		BoardText.active = false;
		NewBestScore = false;
		GoldNumber.renderer.enabled = false;
		GoldX.renderer.enabled = false;
		GoldCoin.renderer.enabled = false;
		// GameObject.Find only returns active objects, so these lookups must run before the
		// objects are deactivated below; if either is missing, the next lines throw.
		LocalSubmit = GameObject.Find("Local_Submit");
		LocalLeader = GameObject.Find("Local_Leaderboards");
		LocalSubmit.active = false;
		LocalLeader.active = false;
	}

	public virtual System.Collections.IEnumerator Start()
	{
		if (Invaders)
		{
			guiTimeMinTextMesh.text = PlayerPrefs.GetString("displayTimeMin");
			guiTimeSecTextMesh.text = PlayerPrefs.GetString("displayTimeSec");
			guiTimeMinTextMeshBest.text = PlayerPrefs.GetString("displayTimeMinBest");
			guiTimeSecTextMeshBest.text = PlayerPrefs.GetString("displayTimeSecBest");
			// The saved levelTime is scaled by 30, e.g. 12.5 gives (int)375.0 = 375 points.
			int timeBonus = ((int)(30 * PlayerPrefs.GetFloat("levelTime")));
			levelScore = timeBonus;
		}
		if (Rings)
		{
			guiTimeMinTextMesh.text = string.Empty;
			guiTimeSecTextMesh.text = string.Empty + RingTossController.Points;
			// Keeps the highest count ever: the key is written on first play or when beaten, so
			// the best shown below is never lower than this round.
			if (PlayerPrefs.HasKey("RingsHit"))
			{
				if (RingTossController.Points > PlayerPrefs.GetInt("RingsHit"))
				{
					PlayerPrefs.SetInt("RingsHit", RingTossController.Points);
				}
			}
			else
			{
				PlayerPrefs.SetInt("RingsHit", RingTossController.Points);
			}
			guiTimeMinTextMeshBest.text = string.Empty;
			guiTimeSecTextMeshBest.text = string.Empty + PlayerPrefs.GetInt("RingsHit");
			// 1000 points per ring, so 20 rings reach the 20000 silver threshold and 25 reach the
			// 25000 gold one.
			levelScore = RingTossController.Points * 1000;
		}
		if (Range)
		{
			guiTimeMinTextMesh.text = string.Empty;
			guiTimeSecTextMesh.text = string.Empty + GunRangeController.Points;
			if (PlayerPrefs.HasKey("RangeHit"))
			{
				if (GunRangeController.Points > PlayerPrefs.GetInt("RangeHit"))
				{
					PlayerPrefs.SetInt("RangeHit", GunRangeController.Points);
				}
			}
			else
			{
				PlayerPrefs.SetInt("RangeHit", GunRangeController.Points);
			}
			guiTimeMinTextMeshBest.text = string.Empty;
			guiTimeSecTextMeshBest.text = string.Empty + PlayerPrefs.GetInt("RangeHit");
			// At 750 per hit, 27 hits (20250) reach silver and 34 hits (25500) reach gold, because
			// 33 hits give only 24750.
			levelScore = GunRangeController.Points * 750;
		}
		// The new total is saved before any animation, so leaving the screen early still keeps the
		// points; TotalTally counts up from the old total to newPlayerScore.
		TotalTally = PlayerPrefs.GetInt("PlayerPoints");
		newPlayerScore = TotalTally + levelScore;
		PlayerPrefs.SetInt("PlayerPoints", newPlayerScore);
		guiTotalPointsTextMesh.text = string.Empty + TotalTally;
		PlayerPrefs.SetInt("MusicStartTime", 0);
		yield return new WaitForSeconds(0.5f);
		StartTally = true;
		yield break;
	}

	public virtual void Update()
	{
		if (StartTally)
		{
			if (!ScoreTallyComplete)
			{
				// Restarts the tally sound whenever it ends, so it loops for as long as the count
				// runs.
				if (!audio.isPlaying)
				{
					audio.Play();
				}
				// Because of <=, the count runs one step past the target, e.g. levelScore 1200
				// shows 500, 1000, 1500, and then the else branch replaces it with the exact 1200.
				if (ScoreTally <= levelScore)
				{
					if (!(Time.time <= ScoreTallyUpdate))
					{
						ScoreTallyUpdate = Time.time + TallyRate;
						ScoreTally += 500;
						guiLevelPointsTextMesh.text = string.Empty + ScoreTally;
					}
				}
				else
				{
					// Runs once, when the count passes levelScore; each mode adds at most one coin
					// bonus, and ShowGoldBonus saves CurrentCoins.
					CurrentCoins = PlayerPrefs.GetInt("PlayerCoins");
					if (Invaders)
					{
						if (Level013.rescuedCivilian)
						{
							CurrentCoins = CurrentCoins + 50;
							GoldTextNumber.text = "50";
							ShowGoldBonus();
						}
						else
						{
							if (Level013.killedImp)
							{
								CurrentCoins = CurrentCoins + 50;
								GoldTextNumber.text = "50";
								ShowGoldBonus();
							}
						}
					}
					if (Rings)
					{
						if (levelScore >= 20000)
						{
							CurrentCoins = CurrentCoins + 25;
							GoldTextNumber.text = "25";
							ShowGoldBonus();
						}
					}
					if (Range)
					{
						if (levelScore >= 20000)
						{
							CurrentCoins = CurrentCoins + 25;
							GoldTextNumber.text = "25";
							ShowGoldBonus();
						}
					}
					audio.Stop();
					guiLevelPointsTextMesh.text = string.Empty + levelScore;
					ScoreTallyComplete = true;
					// The per-level best is keyed by the current level name plus "Points"; the
					// first score for a level always counts as a new best, even if it is zero.
					string LevelPointsSet = LevelManager.CurrentPrefsLevel + "Points";
					if (!PlayerPrefs.HasKey(LevelPointsSet))
					{
						PlayerPrefs.SetInt(LevelPointsSet, levelScore);
						NewBestScore = true;
					}
					else
					{
						if (levelScore > PlayerPrefs.GetInt(LevelPointsSet))
						{
							PlayerPrefs.SetInt(LevelPointsSet, levelScore);
							NewBestScore = true;
						}
					}
					guiLevelPointsTextMeshBest.text = string.Empty + PlayerPrefs.GetInt(LevelPointsSet);
				}
			}
			// Starts only after the level stage has finished and counts in steps of 1000,
			// overshooting and snapping to the exact value the same way.
			if (!TotalTallyComplete && ScoreTallyComplete)
			{
				if (!audio.isPlaying)
				{
					audio.Play();
				}
				if (TotalTally <= newPlayerScore)
				{
					if (!(Time.time <= TotalTallyUpdate))
					{
						TotalTallyUpdate = Time.time + TallyRate;
						TotalTally += 1000;
						guiTotalPointsTextMesh.text = string.Empty + TotalTally;
					}
				}
				else
				{
					audio.Stop();
					guiTotalPointsTextMesh.text = string.Empty + newPlayerScore;
					TotalTallyComplete = true;
				}
			}
			// Runs for a single frame, because CoinComplete is set at its end.
			if (!CoinComplete && TotalTallyComplete)
			{
				audio.PlayOneShot(RewardSound);
				// Medal tiers: below 20000 bronze, 20000 to 24999 silver, 25000 and up gold. The
				// saved value for the current level is raised to 2, 3 or 4 and never lowered, so a
				// worse replay keeps an earlier medal. LevelLoadDoor treats any value above 0 as
				// unlocked.
				if (levelScore < 20000)
				{
					CoinObject.renderer.material = BronzeMaterial;
					if (PlayerPrefs.GetInt(LevelLoadDoor.currentLevel) < 2)
					{
						PlayerPrefs.SetInt(LevelLoadDoor.currentLevel, 2);
					}
					RobotoHeadObject.renderer.materials[FaceMaterialID].mainTexture = FaceTextures[0];
					RobotoEyeObject.renderer.materials[EyeMaterialID].mainTexture = EyeTextures[0];
				}
				if (levelScore >= 20000 && levelScore < 25000)
				{
					CoinObject.renderer.material = SilverMaterial;
					if (PlayerPrefs.GetInt(LevelLoadDoor.currentLevel) < 3)
					{
						PlayerPrefs.SetInt(LevelLoadDoor.currentLevel, 3);
					}
					RobotoHeadObject.renderer.materials[FaceMaterialID].mainTexture = FaceTextures[1];
					RobotoEyeObject.renderer.materials[EyeMaterialID].mainTexture = EyeTextures[0];
				}
				if (levelScore >= 25000)
				{
					CoinObject.renderer.material = GoldMaterial;
					if (PlayerPrefs.GetInt(LevelLoadDoor.currentLevel) < 4)
					{
						PlayerPrefs.SetInt(LevelLoadDoor.currentLevel, 4);
					}
					RobotoHeadObject.renderer.materials[FaceMaterialID].mainTexture = FaceTextures[2];
					RobotoEyeObject.renderer.materials[EyeMaterialID].mainTexture = EyeTextures[1];
				}
				NextButton.SendMessage("MakeVisible");
				RetryButton.SendMessage("MakeVisible");
				NextButton.SendMessage("MakeVisible");
				RetryButton.SendMessage("MakeVisible");
				// Leaderboard buttons and achievements need an online user: on iPhone an approved
				// one, on Android a login reported by the AndroidOpenFeint object.
				if (Application.platform == RuntimePlatform.IPhonePlayer)
				{
					if (OpenFeint.hasUserApprovedFeint)
					{
						ShowLeaderboardButtons();
					}
				}
				if (Application.platform == RuntimePlatform.Android)
				{
					if (GameObject.Find("AndroidOpenFeint") != null)
					{
						GameObject Android = GameObject.Find("AndroidOpenFeint");
						OpenFeintAndroid FeintScript = (OpenFeintAndroid)Android.GetComponent(typeof(OpenFeintAndroid));
						if (FeintScript.IsUserLoggedIn())
						{
							ShowLeaderboardButtons();
						}
					}
				}
				CoinComplete = true;
			}
		}
	}

	/// <summary>
	/// Posts score and coin achievements first. The submit control appears only for a new best, and
	/// the leaderboard control appears every time. For the four listed languages, the Local_
	/// objects replace the text objects.
	/// </summary>
	public virtual void ShowLeaderboardButtons()
	{
		GetScoreAchievements();
		GetDoorAchievements();
		if (NewBestScore)
		{
			SubmitButton.active = true;
			if (Language.useLang == LanguageCode.CH || (Language.useLang == LanguageCode.TW || Language.useLang == LanguageCode.JP || Language.useLang == LanguageCode.KR))
			{
				LocalSubmit.active = true;
			}
			else
			{
				SubmitText.active = true;
			}
		}
		if (Language.useLang == LanguageCode.CH || (Language.useLang == LanguageCode.TW || Language.useLang == LanguageCode.JP || Language.useLang == LanguageCode.KR))
		{
			LocalLeader.active = true;
		}
		else
		{
			LeaderText.active = true;
			BoardText.active = true;
		}
		LeaderBoardButton.active = true;
	}

	/// <summary>
	/// Sums the saved values of Level0-1 to Level0-3 and Level1-, Level2- and Level3- 1 to 10, 33
	/// keys in all, with missing keys reading as 0. The achievement is sent only when the sum is
	/// exactly 132, which is 33 × 4, 4 being the highest value the reward stage writes.
	/// </summary>
	public virtual void GetDoorAchievements()
	{
		int TotalCoins = default(int);
		string LevelFrom = null;
		int SavedCoins = default(int);
		int i = 0;
		for (i = 0; i < 3; i++)
		{
			LevelFrom = "Level0-" + (i + 1) + string.Empty;
			SavedCoins = PlayerPrefs.GetInt(LevelFrom);
			TotalCoins = TotalCoins + SavedCoins;
		}
		for (i = 0; i < 10; i++)
		{
			LevelFrom = "Level1-" + (i + 1) + string.Empty;
			SavedCoins = PlayerPrefs.GetInt(LevelFrom);
			TotalCoins = TotalCoins + SavedCoins;
		}
		for (i = 0; i < 10; i++)
		{
			LevelFrom = "Level2-" + (i + 1) + string.Empty;
			SavedCoins = PlayerPrefs.GetInt(LevelFrom);
			TotalCoins = TotalCoins + SavedCoins;
		}
		for (i = 0; i < 10; i++)
		{
			LevelFrom = "Level3-" + (i + 1) + string.Empty;
			SavedCoins = PlayerPrefs.GetInt(LevelFrom);
			TotalCoins = TotalCoins + SavedCoins;
		}
		if (TotalCoins == 132)
		{
			SendAchievement("1067702");
		}
	}

	/// <summary>
	/// The thresholds are checked independently, so a total of 600000 sends the first three
	/// achievements again on every call.
	/// </summary>
	public virtual void GetScoreAchievements()
	{
		if (newPlayerScore >= 100000)
		{
			SendAchievement("1008132");
		}
		if (newPlayerScore >= 250000)
		{
			SendAchievement("1008142");
		}
		if (newPlayerScore >= 500000)
		{
			SendAchievement("1008152");
		}
		if (newPlayerScore >= 1000000)
		{
			SendAchievement("1008162");
		}
		if (newPlayerScore >= 5000000)
		{
			SendAchievement("1008172");
		}
	}

	/// <summary>
	/// The id goes as a string to the iPhone API and as a parsed int to the Android object through
	/// SendMessage; int.Parse throws on a non-numeric id.
	/// </summary>
	public virtual void SendAchievement(string Achievement)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			OpenFeint.UnlockAchievement(Achievement);
		}
		if (Application.platform == RuntimePlatform.Android)
		{
			int achievementId = int.Parse(Achievement);
			if (GameObject.Find("AndroidOpenFeint") != null)
			{
				GameObject Android = GameObject.Find("AndroidOpenFeint");
				Android.SendMessage("PostAchievement", achievementId);
			}
		}
	}

	/// <summary>
	/// Reveals and animates the bonus display and saves CurrentCoins, which the caller must have
	/// increased beforehand.
	/// </summary>
	public virtual void ShowGoldBonus()
	{
		GoldNumber.renderer.enabled = true;
		GoldX.renderer.enabled = true;
		GoldCoin.renderer.enabled = true;
		GoldNumber.animation.Play();
		GoldNumber.audio.Play();
		PlayerPrefs.SetInt("PlayerCoins", CurrentCoins);
	}

	/// <summary>
	/// Keeps the highest PlayerControl.CurrentLevelPoints under the key made of the level name plus
	/// " BestScore", writing it on first use or when beaten.
	/// </summary>
	public virtual void SetLevelHighScores()
	{
		var BestScore = MapButton.currentPrefsLevel + " BestScore";
		if (PlayerPrefs.HasKey(BestScore))
		{
			if (PlayerPrefs.GetInt(BestScore) < PlayerControl.CurrentLevelPoints)
			{
				PlayerPrefs.SetInt(BestScore, PlayerControl.CurrentLevelPoints);
			}
		}
		else
		{
			PlayerPrefs.SetInt(BestScore, PlayerControl.CurrentLevelPoints);
		}
	}

	public new virtual void Main() {}
}
