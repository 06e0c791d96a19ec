// The shop scene: guns and suits on a shelf, each a button that shows it on the turntable, and
// the buy panel with its texts, the coins display, and back and buy buttons.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>A shop item on the shelf; a suit holds the HoverBoard and Roboto_Body meshes that StoreItem hides.</summary>
	static StoreItem Item(GameObject shelf, Transform turntable, string name, string description, string pref, int id, int cost, float x, float y, bool suit)
	{
		GameObject go = Obj(name, shelf, x, y, 0);
		if (suit) { go.transform.localScale = new Vector3(7, 7, 7); Look(Obj("HoverBoard", go)); Look(Obj("Roboto_Body", go)); }
		else Look(go);
		Add<Rotate>(go, r => r.Direction = Vector3.up);
		Add<AudioSource>(go, a => { a.clip = Sound("Select", 0.3f); a.playOnAwake = false; });
		return Add<StoreItem>(go, s =>
		{
			s.TargetPosition = turntable; s.ItemName = name; s.ObjectDescription = description; s.PrefName = pref;
			s.ObjectID = id; s.CoinCost = cost; s.BodySuit = suit; s.customBarBG = Style(name);
		});
	}

	static void Shop()
	{
		MainCamera(0, 0, -10, false);
		GameObject settings = Obj("RunTimeScripts");
		Add<DevicePrefs>(settings, d => { d.ShopScreen = true; d.GameplayLevel = false; });

		GameObject turntable = Obj("TargetPosition", null, 0, 0, 0);
		Add<Rotate>(turntable, r => { r.Direction = Vector3.up; r.Speed = 0; });
		GameObject shelf = Obj("Shelf");
		Transform t = turntable.transform;
		Item(shelf, t, "Laser", "A fast laser bolt.", "Laser", 1, 100, -6, -4, false);
		Item(shelf, t, "Shotgun", "Three shots at once.", "Shotgun", 2, 200, -2, -4, false);
		Item(shelf, t, "DoubleLaser", "Two laser bolts.", "DoubleLaser", 3, 300, 2, -4, false);
		Item(shelf, t, "Bazooka", "A rocket that blasts.", "Bazooka", 4, 500, 6, -4, false);
		Item(shelf, t, "Suit1", "Takes less damage.", "Suit1", 1, 400, -6, 3.8f, true);
		Item(shelf, t, "Suit2", "Takes half damage.", "Suit2", 2, 800, 6, 3.8f, true);

		GameObject exit = Nav("Map", "LevelSelect_W", 38, 15).gameObject;
		exit.name = "GUI_LevelEnd_Map";
		GameObject dimmer = Obj("Dimmer", null, 0, 0, -1);
		Look(dimmer);
		GameObject panel = Obj("ShopGUI");
		Add<AudioSource>(panel, a => a.playOnAwake = false);
		Add<PlayerUpgrade>(panel, p =>
		{
			p.PlayerCoinText = Add<TextMesh>(Obj("CoinText", panel));
			p.ObjectTitleText = Add<TextMesh>(Obj("TitleText", panel));
			p.ObjectCostText = Add<TextMesh>(Obj("CostText", panel));
			p.ObjectDescText = Add<TextMesh>(Obj("DescriptionText", panel));
			p.DimmerObject = dimmer; p.ExitButton = exit;
			p.customBuy = Style("Buy"); p.customDontBuy = Style("Back");
			p.BackSound = Sound("Back"); p.PurchaseSound = Sound("Purchase"); p.NSFSound = Sound("NotEnough");
		});
	}
}
