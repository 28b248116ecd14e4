/*
 * Checks game rules against the menu and battle scenes: purchase thresholds, upgrade prices taken
 * from saved levels, game states and time scale, broadside reloading, star ratings, the level cap,
 * the animated score, control ordering, the engine lever tables and wheel touches. Each test
 * starts from its own prefs through Begin and mostly enters battle through Battle.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Rules : GameTest
{
	[Fact]
	public void TooLittleScoreBuysNothingAndTheFirstShipIsAlwaysOwned()
	{
		Begin("int Score 999");
		// The first ship is playable with no purchase record.
		Assert.True(Named("Play").activeSelf && !Named("Buy").activeSelf);
		// 999 is one short of Avenger's 1000, so no purchase is made and store1 is never written.
		Assert.Contains("Score: 999", Run("click Shop Next", "click Shop BuyShip", "show"));
		Assert.False(PlayerPrefs.HasKey("store1"));
		Assert.True(Named("Buy").activeSelf && !Named("Play").activeSelf);
	}

	[Fact]
	public void UpgradePricesFollowTheSavedLevel()
	{
		Begin("int Score 5000", "float Svalue02 2");
		// A saved level of 2 gives the next upgrade a price of 450.
		Assert.Contains("Cost2: 450", Run("show"));
		Assert.Contains("Cost2: \n", Run("slider Up2 4", "slider Up2 2", "show"));
		Assert.False(Named("BuyUp2").activeSelf);
	}

	[Fact]
	public void FireShopNeedsMoreThanTheCost()
	{
		Begin("int Score 100");
		// A score equal to the cost of 100 buys nothing, because the score must exceed the cost.
		Assert.Contains("FireScore: 100", Run("click FireShop buy 0", "show"));
		Assert.Equal(1f, Get<Slider>("Fire0").value);
	}

	[Fact]
	public void GameStatesStopTimeAndAnUnknownOneOnlyLogs()
	{
		Begin();
		Battle();
		GameManager manager = Get<GameManager>("GameManager");
		TextWriter errors = System.Console.Error;
		StringWriter log = new StringWriter();
		// Standard error is captured only around the bad state, and restored before the asserts.
		System.Console.SetError(log);
		Run("click GameManager ChangeState Sail");
		System.Console.SetError(errors);
		Assert.Contains("STATE NOT FOUND!", log.ToString());
		Assert.Equal(GameManager.GameState.Play, manager.gameState);
		Assert.Equal(1f, Time.timeScale);
		// Win and Lose both freeze time and switch off the wheel and the fire button.
		foreach (string state in new[] { "Win", "Lose" })
		{
			Run("click GameManager ChangeState " + state);
			Assert.Equal(state, manager.gameState.ToString());
			Assert.Equal(0f, Time.timeScale);
			Assert.False(manager.wheel.enabled || Named("FireLeft").activeSelf);
		}
	}

	[Fact]
	public void NoBroadsideWhileReloadingOrOutOfPlay()
	{
		Begin();
		Battle();
		AudioSource guns = Get<AudioSource>("SoundBabah2");
		// The second left shot falls inside the reload of the first, so the gun sound plays once.
		Run("click GameManager PlayerFireLeft", "frames 15", "key A 15", "click GameManager PlayerFireLeft", "frames 30");
		Assert.Equal(1, guns.plays);
		// Fire commands sent during Pause start no reload, so btimeR stays 0 and the sound plays
		// once.
		Run("click GameManager ChangeState Pause", "click GameManager PlayerFireRight", "key D 5", "click GameManager ChangeState Play", "frames 45");
		Assert.Equal(0f, Player.btimeR);
		Assert.Equal(1, guns.plays);
	}

	[Fact]
	public void StarsFollowHealthAndAreNeverLowered()
	{
		// Each triple holds the player's health, the stars expected for it, and a star record
		// saved beforehand. Health 60 earns two stars and 40 earns one. A saved record of 2 stays
		// 2 after a one-star win.
		foreach (int[] game in new[] { new[] { 60, 2, 0 }, new[] { 40, 1, 0 }, new[] { 40, 1, 2 } })
		{
			Begin(game[2] > 0 ? "int lvl0_1 " + game[2] : "");
			Battle();
			Player.health = game[0];
			Object.Destroy(Named("Enemy0"));
			Run("frames 10");
			Assert.Equal("Stars" + game[1], Named("ScreenWin").transform.Find("Image").gameObject.GetComponent<Image>().sprite.name);
			Assert.Equal(game[2] > 0 ? game[2] : game[1], PlayerPrefs.GetInt("lvl0_1"));
		}
		// A star count of 7 is cut back to the maximum of 3 on Win.
		Get<GameManager>("GameManager").playerInfo.Star = 7;
		Run("click GameManager Win");
		Assert.Equal(3, Get<GameManager>("GameManager").playerInfo.Star);
	}

	[Fact]
	public void LevelsStopAtTen()
	{
		Begin("int LevelCurrent1 10");
		Battle();
		// Level 10 asks for 11 kills, and LevelNext leaves it at 10.
		Assert.Contains("KILL: 0/11", Run("show"));
		Run("click GameManager LevelNext");
		Assert.Equal(10, PlayerPrefs.GetInt("LevelCurrent1"));
	}

	[Fact]
	public void ScoreCountsUpInThreesAndCarriesTheRest()
	{
		Begin();
		Battle();
		// The shown score climbs in steps of three, so adding 10 shows 12. Adding 150 more then
		// shows 162.
		Assert.Contains("Score: 12\n", Run("click GameManager ADDSCORE 10", "frames 10", "show"));
		Assert.Contains("Score: 162\n", Run("click GameManager ADDSCORE 150", "frames 60", "show"));
	}

	[Fact]
	public void ControlsSortByStateThenPriority()
	{
		Begin();
		Battle();
		WheelControl wheel = Get<WheelControl>("WHEELCONTROLLER");
		PedalLeft pedal = Get<PedalLeft>("WHEELCONTROLLER");
		PedalRight world = Get<PedalRight>("PedalRight");
		Transmission transmission = Get<Transmission>("Transmission");
		world.state = SomeControl.ControlState.World;
		world.priority = SomeControl.Priority.High;
		List<SomeControl> controls = new List<SomeControl> { world, transmission, pedal, wheel };
		controls.Sort(new SomeControl.ControlComparer());
		// The World-state control sorts last even with High priority, so state outranks priority.
		Assert.Equal(new SomeControl[] { wheel, pedal, transmission, world }, controls);
	}

	[Fact]
	public void EngineLeverTables()
	{
		Begin();
		Battle();
		EngineControl engine = Get<EngineControl>("Engine");
		string[] buttons = { "FullA", "HalfA", "SlowA", "STOP", "SlowR", "HalfR", "FullR" };
		// The throttle values mirror each other around STOP, from +0.6 ahead to -0.6 astern.
		float[] throttle = { 0.6f, 0.3f, 0.1f, 0f, -0.1f, -0.3f, -0.6f };
		// Only the ahead settings raise the sail above 0.2. STOP and every astern setting keep it
		// at 0.2.
		float[] sail = { 1f, 0.5f, 0.2f, 0.2f, 0.2f, 0.2f, 0.2f };
		for (int i = 0; i < buttons.Length; i++)
		{
			Run("click Engine " + buttons[i]);
			Assert.Equal(throttle[i], engine.GetEngine());
			Assert.Equal(sail[i], engine.GetSail());
		}
	}

	[Fact]
	public void WheelTurnsWithTheHalfTouched()
	{
		Begin();
		Battle();
		WheelControl wheel = Get<WheelControl>("WHEELCONTROLLER");
		// Each drag gives the touch position, its movement and a frame count. Horizontal drags
		// above and below the centre, then vertical drags left and right of it, turn the wheel in
		// opposite directions.
		string[] drags = { "touch 1078 200 10 0 2", "touch 1078 100 10 0 2", "touch 1000 167 0 10 2", "touch 1150 167 0 10 2" };
		float[] signs = { 1, -1, 1, -1 };
		for (int i = 0; i < drags.Length; i++)
		{
			Run(drags[i]);
			// The angle is compared to one decimal place.
			Assert.Equal(signs[i] * 9f, wheel.angle, 1);
			Run("frames 90");
		}
	}
}
