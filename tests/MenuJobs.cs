/*
 * Tests of the menu scene. Each one writes its saved prefs through Begin, clicks the ship shop,
 * upgrades and fire shop through Run, and then reads the printed "show" state, slider values,
 * object visibility and PlayerPrefs. The ad test instead captures what the ads write to the
 * console.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuJobs : GameTest
{
	[Fact]
	public void ShipShopWalksTheSevenShips()
	{
		Begin("int Score 500");
		Assert.Contains("Score: 500\nShipName: Albatross\nCost0: 150", Run("show"));
		Assert.Equal(new[] { 100f, 2f, 1f, 1f }, new[] { Get<Slider>("Health").value, Get<Slider>("Speed").value, Get<Slider>("Agility").value, Get<Slider>("CountGun").value });
		Assert.False(Named("Prev").activeSelf);

		Assert.Contains("ShipName: Avenger\nPrice: 1000", Run("click Shop Next", "show"));
		Assert.Equal(300f, Get<Slider>("Health").value);
		Assert.Equal(3f, Get<Slider>("CountGun").value);
		Assert.True(Named("Prev").activeSelf && Named("Ship1").activeSelf && !Named("Ship0").activeSelf);

		// Five Next clicks move from Avenger to Pride, the last of the seven ships, so Next must
		// hide there.
		Assert.Contains("ShipName: Pride\nPrice: 100000", Run("click Shop Next", "click Shop Next", "click Shop Next", "click Shop Next", "click Shop Next", "show"));
		Assert.False(Named("Next").activeSelf);
		Assert.Contains("ShipName: Victoria", Run("click Shop Prev", "show"));
		Assert.True(Named("Next").activeSelf);

		// After reloading the menu it stays on Victoria's page, so Ship5 shows and one Next
		// reaches Pride.
		Run("load menu");
		Assert.True(Named("Prev").activeSelf && Named("Ship5").activeSelf);
		Assert.Contains("ShipName: Pride", Run("click Shop Next", "show"));
	}

	[Fact]
	public void BuyingAShipTakesItsPriceAndUnlocksItsUpgrades()
	{
		Begin("int Score 1500");
		Run("click Shop Next");
		Assert.False(Get<Slider>("Up0").interactable);
		// 1500 minus Avenger's price of 1000 leaves 500.
		Assert.Contains("Score: 500", Run("click Shop BuyShip", "show"));
		Assert.Equal(1, PlayerPrefs.GetInt("store1"));
		Assert.True(Named("Play").activeSelf);
		Assert.False(Named("Buy").activeSelf);
		Assert.True(Get<Slider>("Up0").interactable);
	}

	[Fact]
	public void UpgradesArePricedBoughtAndTakenIntoBattle()
	{
		Begin("int Score 1000");
		// 1000 minus the level-one cost of 150 leaves 850.
		Assert.Contains("Score: 850", Run("click Shop buyUP 1", "show"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("Svalue01"));
		// The slider cannot go below the bought level, so 0 snaps back to 1.
		Run("slider Up1 0");
		Assert.Equal(1f, Get<Slider>("Up1").value);
		Assert.Contains("Cost1: 900", Run("slider Up1 3", "show"));
		// Only the saved level 1 reaches battle, where the player's damage and the global both
		// read 12.
		Battle();
		Assert.Equal(1f, Global.ships[0].damage);
		Assert.Equal(12f, Player.damage);
		Assert.Equal(12f, Global.DAMAGEPlayer);
	}

	[Fact]
	public void FireShopSpendsTheGamesScore()
	{
		Begin("int Score 350");
		Assert.Contains("FireCost0: 100\nFireCost1: 100\nFireCost2: 100\nFireScore: 350", Run("show"));
		// 350 minus 100 leaves 250, and slot 0's next price doubles to 200.
		Assert.Contains("FireCost0: 200\nFireCost1: 100\nFireCost2: 100\nFireScore: 250", Run("click FireShop buy 0", "show"));
		Assert.Equal(new[] { 2f, 2 }, new[] { Get<Slider>("Fire0").value, PlayerPrefs.GetInt("lvl0") });
		Run("click FireShop resume", "frames 2");
		Assert.Equal("Screen1", Engine.SceneName);
		Assert.Contains("Score: 250", Run("show"));
		Run("click FireShop loadinglevel");
		Assert.True(Named("Loading").activeSelf);
		Run("frames 1");
		Assert.Equal("Level1", Engine.SceneName);
	}

	[Fact]
	public void AdsStartWithThePublisherAndShowOnTime()
	{
		// The console is swapped for a writer that records the ad messages, and the finally block
		// restores it.
		System.IO.StringWriter shown = new System.IO.StringWriter();
		System.IO.TextWriter console = System.Console.Out;
		System.Console.SetOut(shown);
		try
		{
			Begin();
			Assert.Equal("Ads: started for publisher example-publisher\nAds: banner at the bottom\nAds: interstitial default\n", shown.ToString());
			// After 1499 frames only the first interstitial has shown. Two frames more, 1501 in
			// all, bring the second.
			Run("frames 1499");
			Assert.Single(System.Text.RegularExpressions.Regex.Matches(shown.ToString(), "interstitial"));
			Run("frames 2");
			Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(shown.ToString(), "interstitial").Count);
		}
		finally
		{
			System.Console.SetOut(console);
		}
	}
}
