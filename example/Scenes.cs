using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's two scenes, built as the Unity editor would have saved them: every object, name, tag and
/// inspector field that the scripts look up.
/// </summary>
public static class Scenes
{
	const float Sea = 30f;

	public static void Register()
	{
		Engine.RegisterScene("menu", BuildMenu);
		Engine.RegisterScene("Screen1", BuildMenu);
		Engine.RegisterScene("level1", BuildLevel);
		Engine.RegisterScene("Level1", BuildLevel);
	}

	static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged", bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		go.tag = tag;
		go.SetActive(active);
		return go;
	}

	static Text Label(string name, string text, Transform parent = null)
	{
		Text label = Obj(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static Slider Bar(string name, float maxValue)
	{
		Slider slider = Obj(name).AddComponent<Slider>();
		slider.maxValue = maxValue;
		return slider;
	}

	static Collider Sphere(GameObject go, float radius, bool trigger)
	{
		Collider collider = go.AddComponent<Collider>();
		collider.radius = radius;
		collider.isTrigger = trigger;
		return collider;
	}

	static T[] Many<T>(int count, Func<int, T> make)
	{
		T[] items = new T[count];
		for (int i = 0; i < count; i++)
		{
			items[i] = make(i);
		}
		return items;
	}

	static void BuildMenu()
	{
		GameObject shop = Obj("Shop");
		TrainSelect select = shop.AddComponent<TrainSelect>();
		select.Score = Label("Score", "0");
		select.nameTrain = Label("ShipName", "Albatross");
		select.spent = Label("Price", "0");
		select.trains = Many(7, i => Obj("Ship" + i, shop.transform, active: false));
		select.title = Many(7, i => Obj("Title" + i, shop.transform));
		select.panels = new GameObject[0];
		select.buttonNext = Obj("Next");
		select.buttonPrev = Obj("Prev", active: false);
		select.Play = Obj("Play");
		select.Buy = Obj("Buy");
		select.sliders = Many(4, i => Bar("Up" + i, 5));
		select.money = Many(4, i => Label("Cost" + i, ""));
		select.buybutton = Many(4, i => Obj("BuyUp" + i));
		select.Health = Bar("Health", 1000);
		select.Speed = Bar("Speed", 10);
		select.CountGun = Bar("CountGun", 9);
		select.Agility = Bar("Agility", 10);

		fireshop fire = Obj("FireShop").AddComponent<fireshop>();
		fire.sliders = Many(3, i => Bar("Fire" + i, 10));
		fire.spent = 100;
		fire.spentT = Many(3, i => Label("FireCost" + i, ""));
		fire.score = Label("FireScore", "");
		fire.Loading = Obj("Loading", active: false);

		LANRIDORHeyzap ads = Obj("Ads").AddComponent<LANRIDORHeyzap>();
		ads.banner = true;
		ads.bannerIsBottom = true;
		ads.publisherId = "example-publisher";
	}

	static void BuildLevel()
	{
		GameObject playerBall = Ball("Ball", "PlayerBullet");
		GameObject enemyBall = Ball("EnemyBall", "EnemyBullet");
		GameObject smoke = Effect("Smoke");
		GameObject hpBar = Obj("HpBar");
		hpBar.AddComponent<hpbar>();
		Obj("Bar", hpBar.transform).AddComponent<findme>();
		Engine.MakePrefab(hpBar);
		GameObject mineModel = Obj("mine", null, 0, Sea, 300);
		Sphere(mineModel, 4, true);
		mineModel.AddComponent<mine>().exploison = Obj("Explosion", mineModel.transform, active: false);
		Engine.MakePrefab(mineModel);

		// Screens and the on-screen controls (rects in GUI pixels on a 1280 x 720 screen).
		GameManager manager = Obj("GameManager").AddComponent<GameManager>();
		Obj("TouchController").AddComponent<TouchController>();
		Text score = Label("Score", "0");
		Label("EnemyCount", "KILL: 0/0");
		Obj("hlbr");
		Image reloadLeft = Obj("ReloadLeft").AddComponent<Image>();
		Image reloadRight = Obj("ReloadRight").AddComponent<Image>();
		GameObject hitFlash = Obj("HitFlash");
		hitFlash.AddComponent<Image>();
		fader2hit flash = hitFlash.AddComponent<fader2hit>();
		flash.intensity = 0.6f;
		flash.speed = 2f;
		GameObject engineLever = Obj("Engine");
		EngineControl engine = engineLever.AddComponent<EngineControl>();
		new GameObject("pivot", typeof(RectTransform)).transform.parent = engineLever.transform;
		GameObject wheelObject = Obj("WHEELCONTROLLER");
		WheelControl wheel = wheelObject.AddComponent<WheelControl>();
		wheel.maxAngle = 90;
		wheel.wheelSize = 0.4f;
		wheel.BottomPadding = 0.05f;
		wheel.priority = SomeControl.Priority.High;
		PedalLeft pedal = wheelObject.AddComponent<PedalLeft>();
		pedal.ButtonSize = 0.25f;
		pedal.OffSet = 0.05f;
		pedal.BottomPadding = 0.05f;
		pedal.priority = SomeControl.Priority.Middle;
		PedalRight pedalRight = Obj("PedalRight").AddComponent<PedalRight>();
		pedalRight.ButtonSize = 0.2f;
		pedalRight.OffSet = 0.35f;
		pedalRight.BottomPadding = 0.05f;
		pedalRight.priority = SomeControl.Priority.Middle;
		Transmission transmission = Obj("Transmission").AddComponent<Transmission>();
		transmission.ButtonSize = 0.2f;
		transmission.OffSet = 0.5f;
		transmission.BottomPadding = 0.05f;

		manager.playerInfo.LevelCurrent = 1;
		manager.levelsall = Many(10, i => Level(i + 1, enemyBall, smoke, hpBar));
		manager.Score = score;
		manager.wheel = wheel;
		manager.left = Obj("FireLeft");
		manager.right = Obj("FireRight");
		manager.screenGame = Obj("ScreenGame");
		manager.screenPause = Obj("ScreenPause", active: false);
		manager.screenWin = Obj("ScreenWin", active: false);
		Obj("Image", manager.screenWin.transform).AddComponent<Image>();
		manager.screenLose = Obj("ScreenLose", active: false);
		manager.star = Many(4, i => new Sprite { name = "Stars" + i });

		GameObject cameraObject = Obj("Main Camera", null, 0, 80, -30, "MainCamera");
		cameraObject.AddComponent<Camera>();
		SmoothFollowC follow = cameraObject.AddComponent<SmoothFollowC>();
		follow.anglefixed = 30;
		follow.yfixed = 80;
		follow.distance = 30;
		follow.height = 50;
		follow.rotationDamping = 0.68f;

		// The player's ship: 9 gun packs, each a centre point with a point on either side.
		GameObject player = Obj("ShipPlayer", null, 0, Sea, 0, "PlayerShip");
		Rigidbody body = player.AddComponent<Rigidbody>();
		body.useGravity = false;
		body.drag = 0.5f;
		body.angularDrag = 20f;
		Sphere(player, 5, true);
		player.AddComponent<AudioSource>();
		Ship ship = player.AddComponent<Ship>();
		ship.engine = engine;
		ship.bullet = playerBall;
		ship.ptcl = smoke;
		ship.water = Obj("Wake", player.transform, 0, 0, -8).AddComponent<ParticleSystem>();
		ship.leftR = reloadLeft;
		ship.rightR = reloadRight;
		ship.GUNPACK = Many(9, i => GunPack("GunPack" + i, player.transform, (i + 1) / 2 * (i % 2 == 0 ? 2 : -2), "BCgun", "BLgun", "BRgun"));
		ship.Shippack = Many(7, i => Obj("Model" + i, player.transform, active: false));
		foreach (GameObject model in ship.Shippack)
		{
			model.AddComponent<rotate>();
		}
		Obj("Sail0", player.transform, 0, 8, 3, "Sail");
		Obj("Sail1", player.transform, 0, 8, -3, "Sail");
		Obj("VecCam", player.transform, 0, 20, -30);
		follow.target = follow.target1 = follow.target3 = player.transform;

		Obj("sound").AddComponent<AudioSource>();
		Obj("SoundBabah1").AddComponent<AudioSource>();
		Obj("SoundBabah2").AddComponent<AudioSource>();

		Radar radar = Obj("Radar").AddComponent<Radar>();
		radar.distance = 2500;
		radar.coaf = 5;
		for (int i = 0; i < 10; i++)
		{
			Obj("Blip" + i, radar.transform, tag: "radar").AddComponent<Image>();
		}

		// The allied bot sails a loop of 4 waypoints, all named "WP1".
		GameObject ally = Obj("Ally", null, 40, Sea, 0, "bot");
		Sphere(ally, 5, true);
		ai_bot bot = ally.AddComponent<ai_bot>();
		bot.health = 100;
		bot.bullet = playerBall;
		bot.ptcl = smoke;
		bot.bulspeed = 17;
		bot.Fireright = true;
		Transform[][] guns = Guns(ally.transform);
		bot.vectorbc = guns[0];
		bot.vectorbl = guns[1];
		bot.vectorbr = guns[2];
		wp[] points = Many(4, i => Obj("WP1", null, i == 0 || i == 3 ? 40 : 100, Sea, i < 2 ? 60 : -60).AddComponent<wp>());
		for (int i = 0; i < 4; i++)
		{
			Sphere(points[i].gameObject, 5, true);
			points[i].nextWp = new[] { points[(i + 1) % 4].transform };
		}
		bot.currWP = points[0].transform;
		follow.target2 = ally.transform;

		minemap mines = Obj("Mines").AddComponent<minemap>();
		mines.K = 10;
		mines.prefab = mineModel;

		// Scenery.
		GameObject water = Obj("Water");
		water.AddComponent<MeshRenderer>();
		water.AddComponent<flash>().mat = new Material();
		GameObject buoy = Obj("Buoy", null, 20, Sea, 40);
		buoy.AddComponent<MeshRenderer>();
		buoy.AddComponent<fader>();
		Obj("Lighthouse", null, 150, Sea, 150).AddComponent<BotRot>().sp = 1;
		Obj("Rock", null, -40, Sea, 120).AddComponent<rotate>();
		GameObject fort = Obj("Fort", null, 100, Sea, 0);
		GameObject fortZone = Obj("FortZone", fort.transform);
		Sphere(fortZone, 40, true);
		fortZone.AddComponent<rotateto>();
		Obj("Follower").AddComponent<changeparent>();
		GameObject flag = Obj("Flag", null, 0, 50, 200);
		TestAnim anim = flag.AddComponent<TestAnim>();
		anim.animator = flag.AddComponent<Animator>();
	}

	static GameObject Ball(string name, string tag)
	{
		GameObject ball = Obj(name, tag: tag);
		ball.AddComponent<Rigidbody>().mass = 0.03f;
		Sphere(ball, 0.5f, true);
		ball.AddComponent<Bullet>().prefab = Effect("Splash");
		return Engine.MakePrefab(ball);
	}

	static GameObject Effect(string name)
	{
		GameObject effect = Obj(name);
		effect.AddComponent<DeleteOnTime>();
		return Engine.MakePrefab(effect);
	}

	// An inactive pack of three gun points at deck height: a ball flies from the centre through the side point.
	static GameObject GunPack(string name, Transform ship, float z, string centre, string left, string right)
	{
		GameObject pack = Obj(name, ship, 0, 0, z, active: false);
		Obj("Centre", pack.transform, 0, 3, 0, centre);
		Obj("Left", pack.transform, -3, 3.5f, 0, left);
		Obj("Right", pack.transform, 3, 3.5f, 0, right);
		return pack;
	}

	// The gun points of a ship that aims its own guns: centre, left and right.
	static Transform[][] Guns(Transform ship)
	{
		Transform pack = GunPack("Guns", ship, 0, "Untagged", "Untagged", "Untagged").transform;
		pack.gameObject.SetActive(true);
		return new[] { new[] { pack.Find("Centre") }, new[] { pack.Find("Left") }, new[] { pack.Find("Right") } };
	}

	// Level n: the start, 3 targets and n enemy ships, the first abeam to port of the start; from level 2
	// on also an enemy Ship that aims its broadside.
	static GameObject Level(int n, GameObject enemyBall, GameObject smoke, GameObject hpBar)
	{
		GameObject level = Obj("Level" + n);
		Obj("start", level.transform, 0, Sea, 0);
		Obj("Target", level.transform, -150, Sea, 0, "Target");
		Obj("Target", level.transform, -120, Sea, 60, "Target");
		Obj("Target", level.transform, -120, Sea, -60, "Target");
		for (int k = 0; k < n; k++)
		{
			float r = 50 + 15 * k, angle = k * 2.4f;
			GameObject enemy = Obj("Enemy" + k, level.transform, -r * Mathf.Cos(angle), Sea, r * Mathf.Sin(angle), "EnemyShip");
			Sphere(enemy, 6, false);
			enemy.AddComponent<NavMeshAgent>().speed = 2;
			enemy_ai ai = enemy.AddComponent<enemy_ai>();
			ai.health = 10 * n;
			ai.bullet = enemyBall;
			ai.ptcl = smoke;
			ai.bulspeed = 120;
			ai.HpBarprefab = hpBar;
			ai.explosion = Obj("Explosion", enemy.transform, active: false);
			Transform[][] guns = Guns(enemy.transform);
			ai.vectorbc = guns[0];
			ai.vectorbl = guns[1];
			ai.vectorbr = guns[2];
			GameObject left = Obj("LeftZone", enemy.transform, -30, 0, 0);
			Sphere(left, 30, true);
			left.AddComponent<enemyAttack>();
			GameObject right = Obj("RightZone", enemy.transform, 30, 0, 0);
			Sphere(right, 30, true);
			right.AddComponent<enemyattackright>();
		}
		if (n == 1)
		{
			Label("Tutor", "", level.transform).gameObject.AddComponent<TutorText>();
		}
		else
		{
			GameObject raider = Obj("Raider", level.transform, -40, Sea, -60, "EnemyShip");
			Sphere(raider, 6, false);
			Ship ship = raider.AddComponent<Ship>();
			ship.isEnemy = true;
			ship.autoaim = true;
			ship.aimleft = true;
			ship.health = 20;
			ship.damage = 12.5f;
			ship.bulletTime = 4;
			ship.canonier = 1;
			ship.bulspeed = 17;
			ship.bullet = enemyBall;
			ship.ptcl = smoke;
			Transform[][] guns = Guns(raider.transform);
			ship.vectorbc = guns[0];
			ship.vectorbl = guns[1];
			ship.vectorbr = guns[2];
		}
		return Engine.MakePrefab(level);
	}
}
