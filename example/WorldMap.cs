// The world maps LevelSelect_W1..W3: the robot rides along the ground (the right arrow toward -x)
// into level doors, each opened by its approach trigger and loading its level through the splash;
// medals show each level's best, map buttons with the marker above the chosen one, and the pause
// button with the map's back and world next/previous buttons. Behind the robot on W1 stand the
// new-game and continue doors; on W2 and W3 the world door, which leads to the saved world.
using UnityEngine;

public static partial class Scenes
{
	static void LevelSelect_W1() { WorldMap(1); }
	static void LevelSelect_W2() { WorldMap(2); }
	static void LevelSelect_W3() { WorldMap(3); }

	/// <summary>A map door at x: its approach trigger opens it, riding in loads LevelToLoad (through the splash).</summary>
	static LevelLoadDoor MapDoor(string name, float x, string levelToLoad, string screenName, System.Action<LevelLoadDoor> set = null)
	{
		// Both triggers stand clear of the ground (top at y 0) and of the next door's approach.
		GameObject door = Obj(name, null, x, 5);
		door.layer = PlayerOnlyLayer;
		Box(door, 4, 8, 10, true);
		GameObject mesh = Obj("DoorMesh", door);
		Look(mesh);
		Clips(mesh, "DoorOpen", "DoorClose");
		GameObject lockMesh = Obj("LockMesh", door);
		Look(lockMesh);
		GameObject approach = Obj("LevelLoadDoorTrigger", door, 0, 0.5f);
		approach.layer = PlayerOnlyLayer;
		Box(approach, 16, 9, 10, true);
		Add<LevelLoadDoorTrigger>(approach);
		return Add<LevelLoadDoor>(door, d =>
		{
			d.LevelToLoad = levelToLoad; d.LevelToLoadScreenName = screenName; d.LevelSelectDoor = true; d.DoorMesh = mesh; d.LockMesh = lockMesh;
			set?.Invoke(d);
		});
	}

	static void WorldMap(int world)
	{
		// The new-game door comes first: its ResetPlayerData writes a missing save before the rest reads it.
		if (world == 1)
			Add<ResetPlayerData>(MapDoor("NewGameDoor", 50, "LevelSelect_W1", "", d => d.NewGame = true).gameObject);
		GameObject player = Player(0, 2);
		MapDoor(world == 1 ? "ContinueDoor" : "WorldDoor", 25, "LevelSelect_W", "", d => d.Continue = true);
		GameObject settings = RunTimeScripts();
		settings.GetComponent<LevelManager>().isThisMapScreen = true;
		Add<SetWorldNumber>(settings, s => s.CurrentWorld = world);
		GameObject cam = LevelCamera(player.transform.position.x, -200, 60);
		Pause pause = PauseButton(cam.GetComponent<Camera>());
		// The first map's tutorial, met on setting out; resuming it clears the Tutorial pref.
		if (world == 1) Tutorial(pause, -8, 10, 4, "TutorialLevelSelect");
		Box(Obj("Ground", null, -50, -5, 0, "Ground"), 290, 10, 20);
		// Walls close the map at x 80 and -180, short of the ground's ends, up to a roof far above a
		// hover, so a robot that rides up a wall stops under the roof and falls back onto the map.
		foreach (float end in new[] { 82f, -182f }) Box(Obj("MapEnd", null, end, 60), 4, 130, 20);
		Box(Obj("MapRoof", null, -50, 130), 268, 10, 20);

		// A door a level, each with its medal, then the shop; above, a map button a level and the marker.
		TextMesh label = Text("MapLabel", null, -15, 32);
		for (int n = 1; n <= 3; n++)
		{
			string level = "Level" + world + "-" + n, name = "LEVEL " + world + "-" + n;
			LevelLoadDoor door = MapDoor("Door_" + level, -25 * n, level, name, d => d.LeaderBoardID = world * 10 + n);
			GameObject medal = Obj("Medal", door.gameObject, 0, 6);
			Look(medal);
			Add<LevelCoinAchievement>(medal, m => { m.Level = level; m.BronzeMaterial = Mat("Bronze"); m.SilverMaterial = Mat("Silver"); m.GoldMaterial = Mat("Gold"); });
			GameObject button = Obj("MapButton_" + level, null, 5 - 10 * n, 28);
			Look(button, 2);
			int id = n;
			Add<MapButton>(button, b =>
			{
				b.buttonObject = button.transform; b.labelObject = label.transform; b.buttonName = name; b.levelToLoad = level; b.prefsLevel = level;
				b.mapButtonID = id; b.size = new Vector2(40, 40); b.customBarBG = Style("MapButton_" + level);
			});
		}
		MapDoor("Door_Shop", -100, "SKATE SHOP", "SKATE SHOP");
		GameObject marker = Obj("MapRoboto");
		Look(marker);
		Add<MapRoboto>(marker);

		Nav("Button_Back", "Back", "TitleMenu", 2, 98);
		if (world < 3) Nav("GUI_WorldNext", "Next World", "LevelSelect_W" + (world + 1), 70, 98);
		if (world > 1) Nav("GUI_WorldPrevious", "Previous World", "LevelSelect_W" + (world - 1), 36, 98);
	}
}
