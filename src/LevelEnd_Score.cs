/*
 * Runs the end-of-level results screen. Start reads the run's stats from PlayerPrefs, computes the
 * level score and adds it to the saved total. Update then counts each figure up on screen in a
 * fixed order: energy, enemies, gears, level score, total. Each stage saves a per-level best when
 * it finishes and unlocks the next stage through its Complete flag. After the total, a medal tier
 * is chosen from the level score and stored for the level, and the navigation and leaderboard
 * buttons are shown. Achievements go out through SendAchievement, which picks the iPhone or
 * Android path.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelEnd_Score : MonoBehaviour
{
	public Transform guiPoints;
	public Transform guiTimeMin, guiTimeSec, guiLevelPoints;
	public Transform guiEnergy, guiEnemy, guiGears, guiTotalPoints;
	public Transform guiTimeMinBest, guiTimeSecBest, guiEnergyBest, guiEnemyBest, guiGearsBest, guiLevelPointsBest;
	public GameObject CoinObject;
	public Material OutlineMaterial, BronzeMaterial, SilverMaterial, GoldMaterial;
	public GameObject RobotoHeadObject, RobotoEyeObject;
	public int FaceMaterialID,EyeMaterialID;
	public Texture [] FaceTextures;
	public Texture [] EyeTextures;
	public GameObject NextButton,RetryButton;
	public GameObject SubmitButton,LeaderBoardButton,SubmitText,LeaderText,BoardText;
	public AudioClip TallySound,RewardSound;
	public Material GoldTextMaterial;
	public GameObject GoldNumber;
	public TextMesh GoldTextNumber;
	public GameObject GoldX,GoldCoin;
	private TextMesh guiPointsTextMesh;
	private TextMesh guiTimeMinTextMesh, guiTimeSecTextMesh, guiLevelPointsTextMesh;
	private TextMesh guiEnergyTextMesh, guiEnemyTextMesh, guiGearsTextMesh, guiTotalPointsTextMesh;
	private TextMesh guiTimeMinTextMeshBest, guiTimeSecTextMeshBest, guiEnergyTextMeshBest, guiEnemyTextMeshBest, guiGearsTextMeshBest, guiLevelPointsTextMeshBest;
	private bool StartTally = false;
	/// <summary>
	/// Seconds between count-up steps. At most one step happens per frame, so below 100 frames per
	/// second every frame takes a step.
	/// </summary>
	private float TallyRate = 0.01f;
	/// <summary>
	/// The level stats are whole percentages. levelScore is the points for this level, and
	/// newPlayerScore is the saved total after adding them; gear bonuses later raise both.
	/// </summary>
	private int levelEnergy, levelEnemies, levelScore, levelGears, newPlayerScore;
	private bool EnergyTallyComplete = false;
	private float EnergyTallyUpdate = 0;
	private float EnergyTally = 0;
	private bool EnemiesTallyComplete = false;
	private float EnemiesTallyUpdate = 0;
	private float EnemiesTally = 0;
	private bool GearsTallyComplete = false;
	private float GearsTallyUpdate = 0;
	private float GearsTally = 0;
	private bool ScoreTallyComplete = false;
	private float ScoreTallyUpdate = 0;
	private int ScoreTally = 0;
	private bool TotalTallyComplete = false;
	private float TotalTallyUpdate = 0;
	private int TotalTally = 0;
	private bool CoinComplete = false;
	/// <summary>
	/// Set only when the score stage stores a new per-level best. It decides whether
	/// ShowLeaderboardButtons shows the submit button.
	/// </summary>
	private bool NewBestScore = false;
	private GameObject LocalSubmit;
	private GameObject LocalLeader;

	
	
	/// <summary>
	/// Caches the TextMesh of each assigned Transform, so every gui Transform must carry one. It
	/// also hides the leaderboard controls and the gold reward until the tally earns them.
	/// </summary>
	public virtual void Awake()
	{
		guiPointsTextMesh = (TextMesh)guiPoints.GetComponent(typeof(TextMesh));
		guiTimeMinTextMesh = (TextMesh)guiTimeMin.GetComponent(typeof(TextMesh));
		guiTimeSecTextMesh = (TextMesh)guiTimeSec.GetComponent(typeof(TextMesh));
		guiLevelPointsTextMesh = (TextMesh)guiLevelPoints.GetComponent(typeof(TextMesh));
		
		guiEnergyTextMesh = (TextMesh)guiEnergy.GetComponent(typeof(TextMesh));
		guiEnemyTextMesh = (TextMesh)guiEnemy.GetComponent(typeof(TextMesh));
		guiGearsTextMesh = (TextMesh)guiGears.GetComponent(typeof(TextMesh));
		guiTotalPointsTextMesh = (TextMesh)guiTotalPoints.GetComponent(typeof(TextMesh));
		
		guiTimeMinTextMeshBest = (TextMesh)guiTimeMinBest.GetComponent(typeof(TextMesh));
		guiTimeSecTextMeshBest = (TextMesh)guiTimeSecBest.GetComponent(typeof(TextMesh));
		
		guiEnergyTextMeshBest = (TextMesh)guiEnergyBest.GetComponent(typeof(TextMesh));
		guiEnemyTextMeshBest = (TextMesh)guiEnemyBest.GetComponent(typeof(TextMesh));
		guiGearsTextMeshBest = (TextMesh)guiGearsBest.GetComponent(typeof(TextMesh));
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
		
		// GameObject.Find only returns active objects, so the localized label objects are looked
		// up while still active and then deactivated. ShowLeaderboardButtons turns them back on
		// through these references.
		LocalSubmit = GameObject.Find("Local_Submit");
		LocalLeader = GameObject.Find("Local_Leaderboards");
		
		if(LocalSubmit != null) LocalSubmit.active = false;
		
		if(LocalLeader != null) LocalLeader.active = false;
	}
	
	/// <summary>
	/// Runs as a coroutine. It fills the texts and saves the points at once, then waits half a
	/// second before Update begins counting.
	/// </summary>
	public virtual IEnumerator Start()
	{
		guiTimeMinTextMesh.text = PlayerPrefs.GetString("displayTimeMin");
		guiTimeSecTextMesh.text = PlayerPrefs.GetString("displayTimeSec");
		guiTimeMinTextMeshBest.text = PlayerPrefs.GetString("displayTimeMinBest");
		guiTimeSecTextMeshBest.text = PlayerPrefs.GetString("displayTimeSecBest");
		
		// Each stat is a percentage truncated to an int, e.g. 7 of 9 energy gives 77. A level total
		// of 0 counts as 1, so a level without any gives 0%.
		levelEnergy = (int)((PlayerPrefs.GetFloat("EnergyCollected") / Mathf.Max(PlayerPrefs.GetFloat("LevelEnergy"), 1)) * 100);
		levelEnemies = (int)((PlayerPrefs.GetFloat("EnemiesKilled") / Mathf.Max(PlayerPrefs.GetFloat("LevelEnemies"), 1)) * 100);
		levelGears = (int)((PlayerPrefs.GetFloat("GearsCollected") / Mathf.Max(PlayerPrefs.GetFloat("LevelGears"), 1)) * 100);
		// Faster runs earn more. For example, a levelTime of 120 gives 14880, and a time above
		// 15000 makes the bonus negative.
		int timeBonus = (int)(15000 - (PlayerPrefs.GetFloat("levelTime")));
		
		// Example: 77% energy, 50% enemies, 100% gears and a time of 120 give 6314 + 5850 + 3100 +
		// 14880 = 30144.
		levelScore = (levelEnergy * 82) + (levelEnemies * 117) + (levelGears * 31) + timeBonus;
		
		// The running total is saved before the tally shows it, so leaving the screen early still
		// keeps the points. The gear bonuses are added to it when the gears tally ends.
		TotalTally = PlayerPrefs.GetInt("PlayerPoints");
		
		newPlayerScore = TotalTally + levelScore;
		
		PlayerPrefs.SetInt("PlayerPoints", newPlayerScore);
		
		// Shows the old total, which the total stage later counts up from.
		guiTotalPointsTextMesh.text = "" +  TotalTally;
		
		PlayerPrefs.SetInt("MusicStartTime", 0);
		
		CheckEnemiesKilled();
		
		yield return new WaitForSeconds(0.5f);
		
		StartTally = true;
		
	}
	/// <summary>
	/// Reads the lifetime kill count and sends one achievement per milestone. The tests use
	/// equality, so a milestone is sent only when the stored count equals it exactly when this
	/// screen runs.
	/// </summary>
	public virtual void CheckEnemiesKilled(){
		var totalKills = PlayerPrefs.GetInt("TotalEnemiesDestroyed");
		
		if(totalKills == 10) {
			SendAchievement("1008082");
		}
		if(totalKills == 30) {
			SendAchievement("1008092");
		}
		if(totalKills == 75) {
			SendAchievement("1006032");
		}
		if(totalKills == 150) {
			SendAchievement("1008102");
		}
		if(totalKills == 300) {
			SendAchievement("1008112");
		}
		if(totalKills == 500) {
			SendAchievement("1008122");
		}
	
	}
	/// <summary>
	/// Each stage runs only after the previous one sets its Complete flag. The next stage checks
	/// that flag later in the same call, so it begins in the same frame. The component's own
	/// AudioSource plays while a stage counts and is stopped when the stage ends.
	/// </summary>
	public virtual void Update()
	{
		if(StartTally == true)
		{
			//  Energy Level tally
			if(EnergyTallyComplete == false) {
				if(!audio.isPlaying)audio.Play();
				// Counts up by 2 per step and shows the value before adding. For 77 the text goes
				// 0, 2 … 76, and then the else branch writes the exact 77.
				if(EnergyTally < levelEnergy) {
					if(Time.time > EnergyTallyUpdate){
						EnergyTallyUpdate = Time.time + TallyRate;
						guiEnergyTextMesh.text = "" + EnergyTally + "%";
						EnergyTally += 2;
					}
			
				} else {
					audio.Stop();
					guiEnergyTextMesh.text = "" + levelEnergy + "%";
					EnergyTallyComplete = true;
					
					// Keeps the highest energy percentage per level under the level's prefs name
					// plus Energy. That best is shown beside the current value.
					if(!PlayerPrefs.HasKey(LevelManager.CurrentPrefsLevel + "Energy")){
						PlayerPrefs.SetInt( LevelManager.CurrentPrefsLevel + "Energy", levelEnergy);
					} else {
						if(levelEnergy > PlayerPrefs.GetInt(LevelManager.CurrentPrefsLevel + "Energy")){
							PlayerPrefs.SetInt( LevelManager.CurrentPrefsLevel + "Energy", levelEnergy);
						};
					};

					guiEnergyTextMeshBest.text = "" + (PlayerPrefs.GetInt(LevelManager.CurrentPrefsLevel + "Energy")) + "%";
					
				}
			}

			
			//  Enemies Destroyed Level tally
			if(EnemiesTallyComplete == false && EnergyTallyComplete == true) {
				if(!audio.isPlaying)audio.Play();
				// The counter must pass levelEnemies before the else branch writes the exact
				// value. For 50 it shows 0 … 50 and finishes once it reaches 52.
				if(EnemiesTally <= levelEnemies) {
					if(Time.time > EnemiesTallyUpdate){
						EnemiesTallyUpdate = Time.time + TallyRate;
						guiEnemyTextMesh.text = "" + EnemiesTally + "%";
						EnemiesTally += 2;
					}
			
				} else {
					audio.Stop();
					guiEnemyTextMesh.text = "" + levelEnemies + "%";
					EnemiesTallyComplete = true;
					// Same best-keeping rule as energy, under the level's prefs name plus Enemies.
					if(!PlayerPrefs.HasKey(LevelManager.CurrentPrefsLevel + "Enemies")){
						PlayerPrefs.SetInt( LevelManager.CurrentPrefsLevel + "Enemies", levelEnemies);
					} else {
						if(levelEnemies > PlayerPrefs.GetInt(LevelManager.CurrentPrefsLevel + "Enemies")){
							PlayerPrefs.SetInt( LevelManager.CurrentPrefsLevel + "Enemies", levelEnemies);
						};
					};
					guiEnemyTextMeshBest.text = "" + (PlayerPrefs.GetInt(LevelManager.CurrentPrefsLevel + "Enemies")) + "%";
				}
			}
			
			//  Gears Recovered Level tally
			if(GearsTallyComplete == false && EnemiesTallyComplete == true) {
				if(!audio.isPlaying)audio.Play();
				if(GearsTally <= levelGears) {
					if(Time.time > GearsTallyUpdate){
						GearsTallyUpdate = Time.time + TallyRate;
						guiGearsTextMesh.text = "" + GearsTally + "%";
						GearsTally += 2;
					}
			
				} else {
					audio.Stop();
					// Only full gear collection pays coins. Each branch reloads the stored coins
					// and overwrites the sum, so the last matching branch sets the award: 25, 35, or 50
					// when energy and enemies are also full. The awards do not add up.
					if(levelGears >= 100) {
						var coins = PlayerPrefs.GetInt("PlayerCoins");
						coins += 25;
						GoldTextNumber.text = "25";
						// These bonuses count toward the medal, the level best and PlayerPoints.
						levelScore += 500;
						newPlayerScore += 500;
						
						if(levelEnergy >= 100) {
							coins = PlayerPrefs.GetInt("PlayerCoins");
							coins += 35;
							guiEnergy.renderer.material = GoldTextMaterial;
							GoldTextNumber.text = "35";
						}
						if(levelEnemies >= 100) {
							coins = PlayerPrefs.GetInt("PlayerCoins");
							coins += 35;
							guiEnemy.renderer.material = GoldTextMaterial;
							GoldTextNumber.text = "35";
						}
						
						if(levelEnergy >= 100 && levelEnemies >= 100) {
							coins = PlayerPrefs.GetInt("PlayerCoins");
							coins += 50;
							GoldTextNumber.text = "50";
							levelScore += 2000;
							newPlayerScore += 2000;
						}
						
						// The gold reward display hidden in Awake appears only here, along with
						// its animation and sound.
						GoldNumber.renderer.enabled = true;
						GoldX.renderer.enabled = true;
						GoldCoin.renderer.enabled = true;
						
						guiGears.renderer.material = GoldTextMaterial;
						GoldNumber.animation.Play();
						GoldNumber.audio.Play();
						
						
						// Coins and the total are saved right away, on top of the total already
						// saved in Start.
						PlayerPrefs.SetInt("PlayerCoins", coins);
						PlayerPrefs.SetInt("PlayerPoints", newPlayerScore);
						
					}
					guiGearsTextMesh.text = "" + levelGears + "%";
					GearsTallyComplete = true;
					
					// Keeps the best gear percentage per level; it is stored whether or not a coin
					// award was given.
					if(!PlayerPrefs.HasKey(LevelManager.CurrentPrefsLevel + "Gears")){
						PlayerPrefs.SetInt( LevelManager.CurrentPrefsLevel + "Gears", levelGears);
					} else {
						if(levelGears > PlayerPrefs.GetInt(LevelManager.CurrentPrefsLevel + "Gears")){
							PlayerPrefs.SetInt( LevelManager.CurrentPrefsLevel + "Gears", levelGears);
						};
					};
					
					guiGearsTextMeshBest.text = "" + (PlayerPrefs.GetInt(LevelManager.CurrentPrefsLevel + "Gears")) + "%";

				}
			}
			//  Score tally
			if(ScoreTallyComplete == false && GearsTallyComplete == true) {
				if(!audio.isPlaying)audio.Play();
				// Steps of 500 can overshoot. For 30144 the text shows 30000, then 30500, before
				// the else branch writes the exact score.
				if(ScoreTally <= levelScore) {
					if(Time.time > ScoreTallyUpdate){
						ScoreTallyUpdate = Time.time + TallyRate;
						ScoreTally += 500;
						guiLevelPointsTextMesh.text = "" + ScoreTally;
					}
			
				} else {
					audio.Stop();
					guiLevelPointsTextMesh.text = "" + levelScore;
					ScoreTallyComplete = true;
					
					
					// A first finish, or a score higher than the stored one, saves the new best
					// and marks NewBestScore.
					if(!PlayerPrefs.HasKey(LevelManager.CurrentPrefsLevel + "Points")){
						PlayerPrefs.SetInt( LevelManager.CurrentPrefsLevel + "Points", levelScore);
						NewBestScore = true;
					} else {
						if(levelScore > PlayerPrefs.GetInt(LevelManager.CurrentPrefsLevel + "Points")){
							PlayerPrefs.SetInt( LevelManager.CurrentPrefsLevel + "Points", levelScore);
							NewBestScore = true;
						};
					};
					guiLevelPointsTextMeshBest.text = "" + (PlayerPrefs.GetInt(LevelManager.CurrentPrefsLevel + "Points"));
				}
			}
			//  Total points tally
			if(TotalTallyComplete == false && ScoreTallyComplete == true) {
				if(!audio.isPlaying)audio.Play();
				// Starts from the old total read in Start and adds 1000 per step until it passes
				// newPlayerScore, which includes any gear bonuses.
				if(TotalTally <= newPlayerScore) {
					if(Time.time > TotalTallyUpdate){
						TotalTallyUpdate = Time.time + TallyRate;
						TotalTally += 1000;
						guiTotalPointsTextMesh.text = ""+TotalTally;
					}
			
				} else {
					audio.Stop();
					guiTotalPointsTextMesh.text = "" + newPlayerScore;
					TotalTallyComplete = true;
				}
			}
			// Runs once, since CoinComplete is set at the end of the block.
			if(TotalTallyComplete == true && CoinComplete == false) {
				audio.PlayOneShot(RewardSound);
				// The medal goes by levelScore: below 20000 is bronze, 20000 to 24999 is silver,
				// and 25000 and up is gold only with full gears, otherwise silver. The medal value
				// 2, 3 or 4 is saved under the current level name and never lowered. For example,
				// 30144 with 100% gears gives gold and stores 4.
				if(levelScore < 20000) {
					CoinObject.renderer.material = BronzeMaterial;
					if( PlayerPrefs.GetInt(LevelLoadDoor.currentLevel) < 2)PlayerPrefs.SetInt(LevelLoadDoor.currentLevel, 2);
					// FaceTextures needs at least three entries and EyeTextures at least two,
					// since each tier indexes into them.
					RobotoHeadObject.renderer.materials[FaceMaterialID].mainTexture = FaceTextures[0];
					RobotoEyeObject.renderer.materials[EyeMaterialID].mainTexture = EyeTextures[0];
				}
				if(levelScore >= 20000 && levelScore < 25000){
					CoinObject.renderer.material = SilverMaterial;
					if( PlayerPrefs.GetInt(LevelLoadDoor.currentLevel) < 3)PlayerPrefs.SetInt(LevelLoadDoor.currentLevel, 3);
					RobotoHeadObject.renderer.materials[FaceMaterialID].mainTexture = FaceTextures[1];
					RobotoEyeObject.renderer.materials[EyeMaterialID].mainTexture = EyeTextures[0];
				}
				if(levelScore >= 25000){
					if(levelGears > 99) {
						CoinObject.renderer.material = GoldMaterial;
						if( PlayerPrefs.GetInt(LevelLoadDoor.currentLevel) < 4)PlayerPrefs.SetInt(LevelLoadDoor.currentLevel, 4);
						RobotoHeadObject.renderer.materials[FaceMaterialID].mainTexture = FaceTextures[2];
						RobotoEyeObject.renderer.materials[EyeMaterialID].mainTexture = EyeTextures[1];
					} else {
						CoinObject.renderer.material = SilverMaterial;
						if( PlayerPrefs.GetInt(LevelLoadDoor.currentLevel) < 3)PlayerPrefs.SetInt(LevelLoadDoor.currentLevel, 3);
						RobotoHeadObject.renderer.materials[FaceMaterialID].mainTexture = FaceTextures[1];
						RobotoEyeObject.renderer.materials[EyeMaterialID].mainTexture = EyeTextures[0];
					}
				}
				// The buttons are told to show through SendMessage, so each needs a component with
				// a MakeVisible method.
				NextButton.SendMessage("MakeVisible");
				RetryButton.SendMessage("MakeVisible");
				// Leaderboard controls appear on iPhone only when the user has approved the
				// service. On Android they appear only when the plugin object exists and reports a
				// logged-in user.
				if(Application.platform == RuntimePlatform.IPhonePlayer && OpenFeint.hasUserApprovedFeint == true)
					ShowLeaderboardButtons();
				if(Application.platform == RuntimePlatform.Android && GameObject.Find("AndroidOpenFeint") != null)
				{
					var andObj = GameObject.Find("AndroidOpenFeint");
					var andScript = andObj.GetComponent(typeof(OpenFeintAndroid)) as OpenFeintAndroid;
					if(andScript.IsUserLoggedIn())
						ShowLeaderboardButtons();
				}
				CoinComplete = true;
			}
		}
	}
	
	/// <summary>
	/// Sends score and completion achievements, then shows the submit button only after a new level
	/// best and the leaderboard button in every case. FR, CN, IT and DE use the localized objects
	/// found in Awake; other languages use the default text objects.
	/// </summary>
	public virtual void ShowLeaderboardButtons()
	{
		GetScoreAchievements();
		GetDoorAchievements();
		
		if(NewBestScore == true) {
			SubmitButton.active = true;
			if(Language.useLang == LanguageCode.FR || Language.useLang == LanguageCode.CN || Language.useLang == LanguageCode.IT || Language.useLang == LanguageCode.DE) 
				LocalSubmit.active = true;
			else 
				SubmitText.active = true;
		}
		if(Language.useLang == LanguageCode.FR || Language.useLang == LanguageCode.CN || Language.useLang == LanguageCode.IT || Language.useLang == LanguageCode.DE) 
			LocalLeader.active = true;
		else 
		{
			LeaderText.active = true;
			BoardText.active = true;
		}
		LeaderBoardButton.active = true;
	}
	
	/// <summary>
	/// Sums the stored medal values over 33 level keys: 3 in world 0 and 10 each in worlds 1 to 3.
	/// The achievement goes out only at a sum of exactly 132, for example with all 33 keys holding
	/// 4.
	/// </summary>
	public virtual void GetDoorAchievements()
	{
		var levelCount = 0;
		var combinedTotal = 0;
		string currentLevel;
		
		for(var i = 0; i < 3; i++) {
			// Keys look like Level1-3, and a missing key reads as 0.
			currentLevel = "Level0-"+ (i+1) +"";
			levelCount = PlayerPrefs.GetInt(currentLevel);
			combinedTotal = combinedTotal + levelCount;
		}
		for(var i = 0; i < 10; i++) {
			currentLevel = "Level1-"+ (i+1) +"";
			levelCount = PlayerPrefs.GetInt(currentLevel);
			combinedTotal = combinedTotal + levelCount;
		}
		for(var i = 0; i < 10; i++) {
			currentLevel = "Level2-"+ (i+1) +"";
			levelCount = PlayerPrefs.GetInt(currentLevel);
			combinedTotal = combinedTotal + levelCount;
		}
		for(var i = 0; i < 10; i++) {
			currentLevel = "Level3-"+ (i+1) +"";
			levelCount = PlayerPrefs.GetInt(currentLevel);
			combinedTotal = combinedTotal + levelCount;
		}
		
		if(combinedTotal == 132) {
			SendAchievement("1067702");
		}
	}
	
	/// <summary>
	/// Checks the new saved total against five thresholds and sends every one reached. For example,
	/// 300000 sends the first two.
	/// </summary>
	public virtual void GetScoreAchievements()
	{
		if(newPlayerScore >= 100000) {
			SendAchievement("1008132");
		}
		if(newPlayerScore >= 250000) {
			SendAchievement("1008142");
		}
		if(newPlayerScore >= 500000) {
			SendAchievement("1008152");
		}
		if(newPlayerScore >= 1000000) {
			SendAchievement("1008162");
		}
		if(newPlayerScore >= 5000000) {
			SendAchievement("1008172");
		}
	}
	
	/// <summary>
	/// On iPhone the id is passed as a string. On Android it is parsed to an int, so it must be
	/// numeric, and it is posted by SendMessage to the plugin object when that object exists.
	/// </summary>
	public virtual void SendAchievement(string Achievement)
	{
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			OpenFeint.UnlockAchievement(Achievement);
		}
		if(Application.platform == RuntimePlatform.Android)
		{
			var androidAchievement = int.Parse(Achievement);
			if(GameObject.Find("AndroidOpenFeint") != null)
			{
				var androidController = GameObject.Find("AndroidOpenFeint");
				androidController.SendMessage("PostAchievement", androidAchievement);

			}
		}
	}
	
	/// <summary>
	/// Keeps the larger of the stored value and PlayerControl.CurrentLevelPoints under the map's
	/// level name plus " BestScore". This is a different key from the Points best written in
	/// Update.
	/// </summary>
	public virtual void SetLevelHighScores()
	{
		var currentLevelKey = MapButton.currentPrefsLevel + " BestScore";
		
		if(PlayerPrefs.HasKey(currentLevelKey)) {
			if(PlayerPrefs.GetInt(currentLevelKey) < PlayerControl.CurrentLevelPoints) {
				PlayerPrefs.SetInt(currentLevelKey, PlayerControl.CurrentLevelPoints);
			}
		} else {
			PlayerPrefs.SetInt(currentLevelKey, PlayerControl.CurrentLevelPoints);
		}
		
	}

}
