/*
 * Drives the garage scene through its buttons and checks what each click leaves saved and shown:
 * coins, upgrade levels, bars and the purchase window. Each test stores coins, and sometimes a
 * level, before Open builds the scene and runs its first frame, and each Click runs one more
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests : SceneTest
{
	void Open(int coins)
	{
		PlayerPrefs.SetInt("TotalCoins", coins);
		Scenes.Garage();
		Engine.Step();
	}

	[Fact]
	public void PurchaseWithEnoughCoinsChargesRaisesTheLevelAndShowsItsBar()
	{
		// 1500 coins buy exactly the first engine level: the balance drops to 0, and
		// EngineBarFill1 is the only bar lit.
		Open(1500);
		Assert.True(Click("BtnEnigneUpgrade"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("EngineBarFill"));
		Assert.True(Get("EngineBarFill1").activeSelf);
		Assert.False(Get("EngineBarFill2").activeSelf || Get("EngineBarFill3").activeSelf || Get("ArmorBarFill1").activeSelf);
		Assert.Equal(Color.green, Get<Text>("PurchasingText").color);
		Assert.True(Logged("(sound) Success"));
		Assert.True(Get("PurchaseWindow").activeSelf);
	}

	[Fact]
	public void TooFewCoinsOrAFullUpgradeChargeNothingAndStillOpenTheWindow()
	{
		Open(999);
		Click("BtnWheelUpgrade");
		Assert.Equal(999, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(0, PlayerPrefs.GetInt("WheelPartBarFill"));
		Assert.Equal(Color.red, Get<Text>("PurchasingText").color);
		Assert.Contains("Not Enough Coins", Get<Text>("PurchasingText").text);
		Assert.True(Logged("(sound) Fail"));
		Assert.True(Get("PurchaseWindow").activeSelf && Get("BtnRewardedVedio").activeSelf);

		// Level 3 counts as full: even 9000 coins stay untouched and the level stays at 3.
		PlayerPrefs.SetInt("ArmorBarFill", 3);
		Open(9000);
		Assert.True(Get("ArmorBarFill3").activeSelf);
		Click("BtnArmorUpgrade");
		Assert.Equal(9000, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(3, PlayerPrefs.GetInt("ArmorBarFill"));
		Assert.Contains("Fully Upgraded", Get<Text>("PurchasingText").text);
		Assert.True(Get("PurchaseWindow").activeSelf);
	}

	[Fact]
	public void RewardedVideoAsksForTheAppLovinAdAndAdds200Coins()
	{
		Open(0);
		Click("BtnWheelUpgrade");
		Assert.True(Get<Button>("BtnRewardedVedio").Click());
		Assert.True(Logged("AppLovin"));
		Assert.Equal(200, PlayerPrefs.GetInt("TotalCoins"));
		Assert.False(Get("PurchaseWindow").activeSelf);
		// Clicking the button directly runs no frame, so CoinsText still shows the old 0 until the
		// next Step redraws it as 200.
		Assert.Equal("0", Get<Text>("CoinsText").text);
		Engine.Step();
		Assert.Equal("200", Get<Text>("CoinsText").text);
	}

	[Fact]
	public void NextBackAndCloseNavigate()
	{
		Open(0);
		Click("BtnNext");
		Assert.Equal(1, Application.loadedLevel);
		Click("BtnBack");
		Assert.True(Logged("Chartboost"));
		Assert.Equal(0, Application.loadedLevel);
		Click("BtnWheelUpgrade");
		Click("BtnClose");
		Assert.False(Get("PurchaseWindow").activeSelf);
	}

	[Fact]
	public void XKeyDeletesEverySavedValue()
	{
		Open(500);
		PlayerPrefs.SetInt("ArmorBarFill", 2);
		// A press reads as down only on the following frame, so this Step is what lets the garage
		// see X.
		Input.Press(KeyCode.X);
		Engine.Step();
		Assert.Empty(PlayerPrefs.All);
		Assert.True(Logged("Reset All Games"));
	}
}
