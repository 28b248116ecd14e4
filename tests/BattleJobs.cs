/*
 * Plays scripted battle scenes through the GameTest helpers and checks the game's state after each
 * step. Each test starts with Begin, whose optional argument has the "int key value" line form
 * that PlayerPrefs.Open reads. All but the first then call Battle and drive frames, keys, clicks,
 * touches and mouse drags through Run, whose "show" command returns a text dump that assertions
 * search. Objects are fetched by name with Named and Get and counted with Count. A destroyed
 * object is detected by comparing it with null, which the stub's Object operator makes true once
 * it is destroyed. Many expected numbers depend on how many frames each Run command advances, so
 * changing speeds or timings in the game moves them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleJobs : GameTest
{
	[Fact]
	public void BattleStartsWithTheChosenShip()
	{
		Begin("int Score 40");
		Run("click Shop SaveLocalData", "click FireShop loadinglevel", "frames 2");
		Assert.Contains("Tutor: Destroy 1\nenemy ships", Run("show"));
		Assert.Contains("scene Level1, time scale 0\nScore: 40\nEnemyCount: KILL: 0/1\nTutor: Destroy enemy ships!", Run("frames 1", "show"));
		Ship ship = Player;
		Assert.Equal(new[] { 100f, 500f, 1300f, 15f, 10f, 1.3f, 5f }, new[] { ship.health, ship.speed, ship.tspeed, ship.bulspeed, ship.damage, ship.canonier, ship.bulletTime });
		Assert.True(Named("GunPack0").activeSelf && Named("Model0").activeSelf);
		Assert.False(Named("GunPack1").activeSelf);
		Assert.Single(ship.vectorbl);
		// Vector3 has no == of its own, so Assert.Equal compares the three floats exactly.
		Assert.Equal(new Vector3(0, 30, 0), ship.transform.position);
	}
	[Fact]
	public void ChangeStateSetsTimeWheelAndFireButtons()
	{
		Begin();
		Battle();
		Run("click GameManager ChangeState Pause");
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Get<WheelControl>("WHEELCONTROLLER").enabled || Named("FireLeft").activeSelf || Named("FireRight").activeSelf);
		Run("click GameManager ChangeState Play");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Get<WheelControl>("WHEELCONTROLLER").enabled && Named("FireLeft").activeSelf && Named("FireRight").activeSelf);
	}

	[Fact]
	public void ArrowKeysSailTheShip()
	{
		Begin();
		Battle();
		Rigidbody body = Get<Rigidbody>("ShipPlayer");
		Run("key LeftArrow 10");
		// Steering with no headway is expected to leave the heading at 0.
		Assert.Equal(0f, Player.transform.eulerAngles.y);
		Run("key UpArrow 90");
		Assert.True(body.velocity.z > 12);
		Run("key LeftArrow 15");
		// A left turn is a negative yaw, which eulerAngles wraps into 0..360 by adding 360 in
		// Degrees, so -20 reads as 340.
		Assert.InRange(Player.transform.eulerAngles.y, 180f, 359f);
		float speed = body.velocity.magnitude;
		Run("key DownArrow 30");
		Assert.True(body.velocity.magnitude < speed - 5);
	}

	[Fact]
	public void EngineLeverSetsThrottleAndSails()
	{
		Begin();
		Battle();
		EngineControl engine = Get<EngineControl>("Engine");
		Run("frames 150");
		Assert.InRange(Named("Sail0").transform.localScale.z, 0.19f, 0.25f);
		Run("click Engine FullA", "frames 1");
		// Precision 2 rounds both values to two decimals before comparing, so 119.996 passes and
		// 120.01 fails.
		Assert.Equal(120f, Named("pivot").transform.eulerAngles.z, 2);
		Assert.Equal(0.6f, engine.GetEngine());
		Run("frames 150");
		Assert.InRange(Named("Sail0").transform.localScale.z, 0.95f, 1f);
		Assert.True(Get<Rigidbody>("ShipPlayer").velocity.z > 0.5f);
		Assert.True(Get<AudioSource>("ShipPlayer").pitch > 0.7f);
		Run("click Engine STOP", "frames 1");
		Assert.Equal(0f, engine.GetEngine());
	}

	[Fact]
	public void TouchesWorkTheWheelAndThePedals()
	{
		Begin();
		Battle();
		WheelControl wheel = Get<WheelControl>("WHEELCONTROLLER");
		Run("touch 1078 200 30 0 5");
		Assert.InRange(wheel.angle, 80f, 82f);
		Assert.True(Get<Rigidbody>("ShipPlayer").angularVelocity.y > 0);
		// With nothing held, the wheel is expected to return to within 5 degrees of centre in 60
		// frames.
		Run("frames 60");
		Assert.InRange(wheel.angle, 0f, 5f);
		Run("touch 126 126 0 0 60");
		Assert.Equal(PedalLeft.ButtonState.Up, Get<PedalLeft>("WHEELCONTROLLER").buttonState);
		Assert.True(Get<Rigidbody>("ShipPlayer").velocity.magnitude > 5);
		Run("frames 60", "mouse 1078 200 0 -40 4");
		// With precision 0 both sides round to whole numbers, so any angle that rounds to -54
		// passes.
		Assert.Equal(-54f, wheel.angle, 0);
		Run("mouse 126 126 0 0 3");
		Assert.Equal(PedalLeft.ButtonState.Up, Get<PedalLeft>("WHEELCONTROLLER").buttonState);
		Transmission transmission = Get<Transmission>("Transmission");
		Run("touch 862 144 0 0 30");
		Assert.False(transmission.moveUp);
		Run("touch 306 144 0 0 2");
		Assert.Equal(PedalRight.ButtonState.Up, Get<PedalRight>("PedalRight").buttonState);
	}

	[Fact]
	public void BroadsideFiresReloadsAndSplashes()
	{
		Begin();
		Battle();
		Named("Ally").SetActive(false);
		Run("frames 60", "key D 1");
		Assert.InRange(Player.btimeR, 4.9f, 5f);
		int frames = 0;
		// The frames++ < 45 cap stops the wait even if the cannon sound never plays; frames keeps
		// its count into the next loop, whose cap of 150 includes these frames.
		while (Get<AudioSource>("SoundBabah2").plays == 0 && frames++ < 45)
		{
			Run("frames 1");
		}
		// FindLast picks the newest ball, the one just fired; precision 0 accepts any x that
		// rounds to 3.
		GameObject ball = System.Array.FindLast(Engine.Objects, o => o.name == "Ball(Clone)");
		Assert.Equal(3.2f, ball.transform.position.x, 0);
		Assert.Equal(1, Count("Smoke(Clone)"));
		Assert.InRange(Get<Image>("ReloadRight").fillAmount, 0.01f, 0.5f);
		// ball != null goes through the stub's Object operator, so the loop ends once the ball's
		// object is destroyed.
		while (ball != null && frames++ < 150)
		{
			Run("frames 1");
		}
		Assert.Equal(1, Count("Splash(Clone)"));
		Assert.Equal(0, Count("Smoke(Clone)"));
		Assert.True(Player.btimeR > 0);
		Run("key A 1", "frames 15");
		Assert.Equal(4.5f, Player.btimeL, 2);
	}
	[Fact]
	public void EnemyShipFiresSinksAndPays()
	{
		Begin();
		Battle();
		GameObject enemy = Named("Enemy0");
		enemy_ai ai = enemy.GetComponent<enemy_ai>();
		Assert.True(ai.Fireright);
		Assert.Equal(1, Count("EnemyBall(Clone)"));
		Run("key A 1", "frames 60");
		Assert.True(enemy.transform.position.x < -51);
		Assert.Equal(0f, ai.health);
		Assert.True(ai.die && Named("Explosion").activeSelf);
		Assert.Equal(0f, ai.hpbar.transform.localScale.x);
		Assert.Contains("Score: 150", Run("frames 60", "show"));
		Run("frames 250");
		// The reference is still held, but == null turns true through the stub's Object operator
		// once the sunk ship has been destroyed.
		Assert.True(enemy == null);
		Assert.Contains("Score: 150", Run("show"));
	}

	[Fact]
	public void EnemyShipWithGunsTurnsFiresAndSinks()
	{
		Begin("int LevelCurrent1 2");
		Battle();
		Ship raider = Get<Ship>("Raider");
		Assert.Equal(new Vector3(-40, 30, -60), raider.transform.position);
		// A ball placed at the raider's position starts a new contact on the next physics step,
		// because their colliders are closer than their summed radii.
		Object.Instantiate(Player.bullet, raider.transform.position, Quaternion.identity);
		Run("frames 160");
		Assert.Equal(8, raider.health);
		Assert.Equal(2, Get<AudioSource>("SoundBabah2").plays);
		Vector3 toPlayer = (Player.transform.position - raider.transform.position).normalized;
		Vector3 forward = raider.transform.rotation * Vector3.forward;
		// A dot product of zero in the xz plane means the bow is at right angles to the line to
		// the player, so a broadside points at the player.
		Assert.Equal(0f, forward.x * toPlayer.x + forward.z * toPlayer.z, 2);
		raider.health = 0;
		Run("frames 30");
		Assert.Equal(29.8f, raider.transform.position.y, 3);
		Run("frames 125");
		Assert.True(raider == null);
	}

	[Fact]
	public void AllySailsTheWaypointsFiresAndSinks()
	{
		Begin();
		Battle();
		ai_bot bot = Get<ai_bot>("Ally");
		Transform first = bot.currWP;
		Assert.Equal(2, Spawned("Ball(Clone)", 50));
		Run("frames 150");
		// After 150 frames the ally should have moved on from its first waypoint to that
		// waypoint's first successor.
		Assert.Equal(first.GetComponent<wp>().nextWp[0], bot.currWP);
		Object.Instantiate(Get<enemy_ai>("Enemy0").bullet, bot.transform.position, Quaternion.identity);
		Run("frames 1");
		Assert.Equal(90, bot.health);
		bot.health = 0;
		Run("frames 140");
		Assert.Equal(1, Get<AudioSource>("sound").plays);
		Run("frames 20");
		Assert.True(bot == null);
	}

	[Fact]
	public void HitsRammingAndLosing()
	{
		Begin();
		Battle();
		Run("frames 30");
		// The health bar's x scale tracks health as a fraction: 95 / 100 gives 0.95.
		Assert.Equal(95, Player.health);
		Assert.Equal(0.95f, Named("hlbr").transform.localScale.x, 3);
		// Moving Enemy0 onto the player makes their colliders 0 apart, a new contact, so the next
		// frame applies one ramming hit of 30, from 95 to 65.
		Named("Enemy0").transform.position = Player.transform.position;
		Run("frames 1");
		Assert.Equal(65, Player.health);
		Player.health = 3;
		Object.Instantiate(Get<enemy_ai>("Enemy0").bullet, Player.transform.position, Quaternion.identity);
		Run("frames 2");
		Assert.Equal(0, Player.health);
		Assert.True(Named("ScreenLose").activeSelf && !Named("ScreenGame").activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Run("click GameManager LevelRestart", "frames 1");
		Assert.Equal("level1", Engine.SceneName);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelCurrent1"));
	}

	[Fact]
	public void SinkingEveryEnemyWinsTheLevel()
	{
		Begin();
		Battle();
		Run("key A 1", "frames 420");
		Assert.True(Named("ScreenWin").activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("sprite=Stars3", Run("show Image"));
		Assert.Equal(3, PlayerPrefs.GetInt("lvl0_1"));
		Run("click GameManager LevelNext", "frames 2");
		Assert.Equal(new[] { 2, 1, 150 }, new[] { PlayerPrefs.GetInt("LevelCurrent1"), PlayerPrefs.GetInt("LevelEnded1"), PlayerPrefs.GetInt("Score") });
		Assert.Contains("KILL: 0/3", Run("frames 1", "show"));
		Run("click GameManager LoadMenu", "frames 1");
		Assert.Equal("menu", Engine.SceneName);
		// The default of -1 tells a stored 0 apart from a missing key, since GetInt returns the
		// default only when the key is absent or holds no int.
		Assert.Equal(0, PlayerPrefs.GetInt("param_level", -1));
	}

	[Fact]
	public void MinesExplodeUnderTheShip()
	{
		Begin();
		Battle();
		Assert.Equal(10, Count("mine"));
		GameObject mine = Named("mine");
		Player.transform.position = mine.transform.position;
		Run("frames 1");
		Assert.Equal(45, Player.health);
		Assert.True(mine.transform.Find("Explosion").gameObject.activeSelf);
		Run("frames 15");
		Assert.True(mine == null);
	}

	[Fact]
	public void RadarShowsEnemiesAroundTheHeading()
	{
		Begin();
		Battle();
		Run("frames 50");
		GameObject blip = Named("Blip0");
		Vector3 enemy = Named("Enemy0").transform.position - Player.transform.position;
		// The blip sits at the enemy's offset from the player divided by 5, with world z mapped to
		// the blip's local y.
		Assert.Equal(enemy.x / 5, blip.transform.localPosition.x, 3);
		Assert.Equal(enemy.z / 5, blip.transform.localPosition.y, 3);
		Assert.Equal(0f, blip.GetComponent<Image>().color.a);
		Player.transform.position = Named("Enemy0").transform.position + new Vector3(30, 0, 0);
		Run("frames 1");
		Assert.Equal(Color.red, blip.GetComponent<Image>().color);
		Run("key UpArrow 60", "key LeftArrow 20");
		// The radar dial turns with the ship, so its z angle matches the player's yaw to two
		// decimals.
		Assert.Equal(Player.transform.eulerAngles.y, Named("Radar").transform.eulerAngles.z, 2);
	}

	[Fact]
	public void CameraFollowsAndCycles()
	{
		Begin();
		Battle();
		Run("key UpArrow 60", "key RightArrow 20", "frames 5");
		Transform camera = Named("Main Camera").transform;
		Assert.Equal(30f, camera.eulerAngles.x, 2);
		Assert.Equal(80f, camera.position.y, 2);
		Assert.Equal(0f, camera.eulerAngles.z, 2);
		SmoothFollowC follow = camera.GetComponent<SmoothFollowC>();
		// One press moves the follow target to the ally, and two more bring it back to the player,
		// so the cycle holds three targets.
		Run("click Main Camera CamSelect");
		Assert.Equal(Named("Ally").transform, follow.target);
		Run("click Main Camera CamSelect", "click Main Camera CamSelect");
		Assert.Equal(Player.transform, follow.target);
	}

	[Fact]
	public void SceneryMovesAndEffectsFade()
	{
		Begin();
		Battle();
		Run("frames 20");
		Assert.NotEqual(0f, Named("Rock").transform.eulerAngles.x);
		// The expression t % 2 < 1 ? t % 1 : 2 - t % 2 equals Mathf.PingPong(t, 1): at t = 1.25 it
		// gives 0.75. The string match also relies on Color printing 3 decimals and Vector2
		// printing 2.
		Assert.Contains("material.color=" + Color.Lerp(Color.red, Color.green, Time.time % 2 < 1 ? Time.time % 1 : 2 - Time.time % 2) + " material.mainTextureOffset=" + new Vector2(Time.time * .5f + 1, Time.time * .5f + 1), Run("show Buoy"));
		Assert.Contains("mat.color=" + Color.Lerp(Color.black, Color.white, Time.time % 1), Run("show Water"));
		Assert.Equal(Player.transform.position, Named("Follower").transform.position);
		Assert.Contains("switch=1", Run("show Flag"));
		float yaw = Named("Lighthouse").transform.eulerAngles.y;
		Run("click GameManager ChangeState Pause", "frames 5");
		// While paused for 5 frames, the lighthouse must not turn at all.
		Assert.Equal(yaw, Named("Lighthouse").transform.eulerAngles.y);
		Run("click GameManager ChangeState Play", "click HitFlash StartFade");
		Assert.Equal(0.6f, Get<Image>("HitFlash").color.a);
		Run("frames 10");
		Assert.Equal(0f, Get<Image>("HitFlash").color.a);
		Player.transform.position = new Vector3(140, 30, 0);
		Run("frames 1");
		// A yaw of 90 means the fort faces +x, as Quaternion.LookRotation((1, 0, 0)) reads back
		// through eulerAngles.
		Assert.Equal(90f, Named("Fort").transform.eulerAngles.y, 2);
	}
}
