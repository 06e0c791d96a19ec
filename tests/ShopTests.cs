// The shop: an item shown on the turntable, bought with coins, or put back.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the shop scene like a player: each test seeds saved coins and suit, loads the scene,
/// clicks on-screen buttons and then checks the text meshes, saved preferences and the shown item's
/// placement. One test covers a purchase that succeeds and one refused for lack of coins, one a
/// suit lower than the saved one, and one putting an item back on its shelf.
/// </summary>
public class ShopTests : GameTest
{
	/// <summary>
	/// The gun is reset to 0 so that every test begins from the same saved state, and the short run
	/// lets the scene start before anything is clicked.
	/// </summary>
	static void OpenShop(int coins, int suit)
	{
		PlayerPrefs.SetInt("PlayerCoins", coins);
		PlayerPrefs.SetInt("CurrentSuit", suit);
		PlayerPrefs.SetInt("CurrentGun", 0);
		Load("SKATE SHOP");
		Run(0.1f);
	}

	[Fact]
	public void PurchaseTakesTheCoinsAndSavesTheGunOnlyWhenTheyAreEnough()
	{
		OpenShop(250, 0);
		Assert.Equal("250", Get<TextMesh>("CoinText").text);
		Click("[Shotgun]");
		Run(0.5f);
		Assert.Equal("Shotgun", Get<TextMesh>("TitleText").text);
		Assert.Equal("Three shots at once.", Get<TextMesh>("DescriptionText").text);
		// With 250 coins and a cost of 200, the purchase leaves 250 - 200 = 50, which is checked
		// in both the saved preference and the coin text.
		Assert.Equal("COST: 200", Get<TextMesh>("CostText").text);
		// The map button stays hidden while an item is on show.
		Assert.DoesNotContain(GUI.Drawn, l => l.Contains("[Map]"));
		Click("[Buy]");
		GameObject gun = Find("Shotgun");
		Assert.Equal(50, PlayerPrefs.GetInt("PlayerCoins"));
		Assert.Equal("50", Get<TextMesh>("CoinText").text);
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentGun"));
		Assert.Equal(1, PlayerPrefs.GetInt("Shotgun"));
		// A bought gun is hidden, and its position must not change over the following second.
		Assert.False(gun.renderer.enabled);
		Vector3 bought = gun.transform.position;
		Run(1f);
		Assert.Equal(bought, gun.transform.position);

		Click("[Bazooka]");
		// Only 50 coins are left, so the purchase is refused and the coins, current gun and saved
		// flag all stay as they were.
		Click("[Buy]");
		Assert.Equal(50, PlayerPrefs.GetInt("PlayerCoins"));
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentGun"));
		Assert.Equal(0, PlayerPrefs.GetInt("Bazooka"));
		Assert.Empty(Errors);
	}

	[Fact]
	public void ALowerSuitThanTheSavedOneIsPaidForButNotWorn()
	{
		OpenShop(1300, 0);
		Click("[Suit2]");
		Click("[Buy]");
		Run(0.1f);
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentSuit"));
		Assert.False(Find("Suit2").transform.Find("Roboto_Body").renderer.enabled);
		GameObject suit = Find("Suit1");
		Click("[Suit1]");
		Click("[Buy]");
		// From 1300 coins, 100 remain, so the two suits cost 1200 between them.
		Assert.Equal(100, PlayerPrefs.GetInt("PlayerCoins"));
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentSuit"));
		// The lower suit keeps its body shown and stops turning, while the saved suit stays at 2.
		Assert.True(suit.transform.Find("Roboto_Body").renderer.enabled);
		Quaternion kept = suit.transform.rotation;
		Run(1f);
		Assert.Equal(kept, suit.transform.rotation);
		Assert.Empty(Errors);
	}

	[Fact]
	public void PutBackReturnsTheItemAndStopsTheTurntable()
	{
		// No coins are needed, since nothing is bought.
		OpenShop(0, 0);
		GameObject gun = Find("Laser");
		Vector3 shelf = gun.transform.position;
		Click("[Laser]");
		// A clicked item jumps straight to the turntable's position.
		Assert.Equal(Find("TargetPosition").transform.position, gun.transform.position);
		Run(1f);
		Assert.NotEqual(Quaternion.identity, Find("TargetPosition").transform.rotation);
		Click("[Back]");
		Run(0.5f);
		// Putting it back restores the shelf position and parent, resets the turntable, clears the
		// title and brings back the map and item buttons.
		Assert.Equal(shelf, gun.transform.position);
		Assert.Null(gun.transform.parent);
		Assert.Equal(Quaternion.identity, Find("TargetPosition").transform.rotation);
		Assert.Equal("", Get<TextMesh>("TitleText").text);
		Assert.Contains(GUI.Drawn, l => l.Contains("[Map]"));
		Assert.Contains(GUI.Drawn, l => l.Contains("[Laser]"));
		Assert.Empty(Errors);
	}
}
