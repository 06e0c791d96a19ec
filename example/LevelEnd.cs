// The level-end scenes: LevelEnd, the tally after a gameplay level (LevelEnd_Score), and the
// mini-game results (LevelEnd_ScorePark). The code names no scene for the mini-game results
// (SpaceInvaders and Timer load an inspector LevelToLoad), so each mode has the plainest name:
// LevelEnd_Invaders, LevelEnd_Rings, LevelEnd_Range. OFTest is the leaderboard service's test
// screen, which nothing loads.
using UnityEngine;

public static partial class Scenes
{
	static void LevelEnd() { ScoreScreen(null); LevelEndButtons(); }
	static void LevelEnd_Invaders() { ScoreScreen(p => p.Invaders = true); }
	static void LevelEnd_Rings() { ScoreScreen(p => p.Rings = true); }
	static void LevelEnd_Range() { ScoreScreen(p => p.Range = true); }
	static void OFTest() { Add<OFTest>(Obj("OFTest")); }

	/// <summary>The plain level-end buttons along the top (map, submit, try again, menu), the attempts count and
	/// the running total, which each finished level adds its points to.</summary>
	static void LevelEndButtons()
	{
		GameObject go = Obj("LevelEndButtons");
		Add<LevelEnd_Next>(go, b => b.pos = new Vector2(10, 10));
		Add<LevelEnd_Submit>(go, b => b.pos = new Vector2(80, 10));
		Add<LevelEnd_PlayAgain>(go, b => b.pos = new Vector2(150, 10));
		Add<LevelEnd_Menu>(go, b => { b.pos = new Vector2(220, 10); b.buttonName = "Menu"; b.levelToLoad = "TitleMenu"; b.customBarBG = Style("Menu"); });
		GameObject tries = Obj("Text_Tries", null, 0, -4);
		Add<GUIText>(tries);
		Add<LevelEnd_Tries>(tries);
		GameObject total = Obj("Text_TotalScore", null, 0, -5);
		Add<GUIText>(total);
		Add<cc>(total);
	}

	/// <summary>A 3D text display: a TextMesh with its renderer.</summary>
	static Transform ScoreText(string name, GameObject parent, float x, float y)
	{
		GameObject go = Obj(name, parent, x, y);
		Add<TextMesh>(go);
		Look(go);
		return go.transform;
	}

	/// <summary>The camera ImageButtons project their hit areas with; it faces them from behind, so a
	/// button's bounds max is its left edge on screen.</summary>
	public static Camera GUICamera()
	{
		GameObject cam = Obj("GUICamera", null, 0, 0, 10);
		cam.transform.rotation = Quaternion.Euler(0, 180, 0);
		return Add<Camera>(cam);
	}

	/// <summary>A wide ImageButton (Scenes.Img) seen by the GUI camera.</summary>
	public static GameObject LeaderButton(string name, Camera gui, float x, float y, System.Action<ImageButton> set)
	{
		GameObject go = Img(name, gui, x, y, set).gameObject;
		go.transform.localScale = new Vector3(2, 1, 1);
		return go;
	}

	/// <summary>The tally screen: LevelEnd_Score, or LevelEnd_ScorePark in the mode set by park.</summary>
	static void ScoreScreen(System.Action<LevelEnd_ScorePark> park)
	{
		MainCamera(0, 0, -10, false);
		Add<DevicePrefs>(Obj("RunTimeScripts"), d => { d.LevelEndScreen = true; d.GameplayLevel = false; });
		Camera gui = GUICamera();

		GameObject board = Obj("LevelEnd_Score");
		Add<AudioSource>(board, a => { a.clip = Sound("Tally", 0.3f); a.playOnAwake = false; });
		GameObject coin = Obj("Coin", board, -4, 2); Look(coin);
		GameObject head = Obj("RobotoHead", board, 4, 2); Look(head, 2);
		GameObject eye = Obj("RobotoEye", head); Look(eye);
		GameObject goldNumber = Obj("GoldNumber", board, -2, -3);
		Add<TextMesh>(goldNumber); Look(goldNumber); Clips(goldNumber, "GoldPop");
		Add<AudioSource>(goldNumber, a => { a.clip = Sound("Coins"); a.playOnAwake = false; });
		GameObject goldX = Obj("GoldX", board, -3, -3); Look(goldX);
		GameObject goldCoin = Obj("GoldCoin", board, -4, -3); Look(goldCoin);
		GameObject submitText = ScoreText("Text_SUBMIT", board, 3, -2).gameObject; Clips(submitText, "Pulse");
		GameObject leaderText = ScoreText("Text_LEADER", board, 6, -2).gameObject, boardText = ScoreText("Text_BOARDS", board, 6, -3).gameObject;
		Look(Obj("Local_Submit", board, 3, -2));
		Look(Obj("Local_Leaderboards", board, 6, -2));
		GameObject submit = LeaderButton("SubmitButton", gui, 3, -2, b => b.isHighScore = true);
		GameObject leader = LeaderButton("LeaderBoardButton", gui, 6, -2, b => b.isLeaderBoards = true);
		NavButton next = Nav("Next", "LevelSelect_W", 70, 90, b => b.Visible = false);
		next.gameObject.name = "GUI_LevelEnd_Map";
		NavButton retry = Nav("Retry", "LevelSplash", 10, 90, b => { b.Visible = false; b.ResetHalfway = true; });
		retry.gameObject.name = "GUI_LevelEnd_TryAgain";

		// Both scripts take the same inspector fields for what they share.
		dynamic s = park == null ? Add<LevelEnd_Score>(board) : (MonoBehaviour)Add<LevelEnd_ScorePark>(board, park);
		s.guiPoints = ScoreText("Points", board, 0, 4); s.guiTotalPoints = ScoreText("TotalPoints", board, 0, -1);
		s.guiTimeMin = ScoreText("TimeMin", board, 0, 3); s.guiTimeSec = ScoreText("TimeSec", board, 1, 3);
		s.guiTimeMinBest = ScoreText("TimeMinBest", board, 2, 3); s.guiTimeSecBest = ScoreText("TimeSecBest", board, 3, 3);
		s.guiLevelPoints = ScoreText("LevelPoints", board, 0, 0); s.guiLevelPointsBest = ScoreText("LevelPointsBest", board, 2, 0);
		s.CoinObject = coin; s.RobotoHeadObject = head; s.RobotoEyeObject = eye;
		s.OutlineMaterial = Mat("Outline"); s.BronzeMaterial = Mat("Bronze"); s.SilverMaterial = Mat("Silver"); s.GoldMaterial = Mat("Gold");
		s.FaceMaterialID = 1; s.EyeMaterialID = 0;
		s.FaceTextures = new Texture[] { Tex("FaceBronze"), Tex("FaceSilver"), Tex("FaceGold") };
		s.EyeTextures = new Texture[] { Tex("Eye"), Tex("EyeGold") };
		s.NextButton = next.gameObject; s.RetryButton = retry.gameObject;
		s.SubmitButton = submit; s.LeaderBoardButton = leader; s.SubmitText = submitText; s.LeaderText = leaderText; s.BoardText = boardText;
		s.TallySound = Sound("Tally", 0.3f); s.RewardSound = Sound("Reward");
		s.GoldNumber = goldNumber; s.GoldTextNumber = goldNumber.GetComponent<TextMesh>(); s.GoldX = goldX; s.GoldCoin = goldCoin;
		if (park != null) return;
		s.guiEnergy = ScoreText("Energy", board, 0, 2); s.guiEnemy = ScoreText("Enemies", board, 0, 1.5f); s.guiGears = ScoreText("Gears", board, 0, 1);
		s.guiEnergyBest = ScoreText("EnergyBest", board, 2, 2); s.guiEnemyBest = ScoreText("EnemiesBest", board, 2, 1.5f); s.guiGearsBest = ScoreText("GearsBest", board, 2, 1);
		s.GoldTextMaterial = Mat("GoldText");
	}
}
