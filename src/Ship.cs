using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Drives both the player ship and enemy ships; isEnemy picks the branch in Awake, Update and
/// OnTriggerEnter.
/// </summary>
public class Ship : MonoBehaviour 
{
	AudioSource sound;
	public EngineControl engine; 
	AudioSource audio;
	public int health;					// Здоровье корабля
	public bool isEnemy;				// Вражеский корабль
	public float speed;					// Скорость кораля
	public float tspeed;				// Скорость поворота корабля
	public float bulletTime;			// Скорость перезарядки орудий
	public GameObject bullet;			// Префаб снаряда
	public Transform[] vectorbr;			// Точки вылета снарнярядов справа
	public Transform[] vectorbc;			// Точки вылета снарнярядов в центре
	public Transform[] vectorbl;			// Точки вылета снарнярядов слева
	bool die = false;					// Корабль взорван
	public float bulspeed;				// Скорость полета снарядов
	public bool autoaim = false; 		// Включить авто прицеливание
	public bool aimleft = false; 		// Стрелять влево
	public bool aimmove = false; 		// Пилит слева-направо
	GameObject gob; 					// Временный объект
	public GameObject ptcl; 			// Префаб - частицы взрыва
	public float damage; 				// Урон, наносимый кораблем
	public float canonier; 				// Разброс выстрелов
	float[] z_loc; 						// Рассчет высоты парусов
	public GameObject[] sailsgroup; 	// Группа парусов
	float[] z_max; 					// Макс высота парусов
	public ParticleSystem water; 		// Частицы - три за кормой
	public float btimeL = 0;			// Время перезарядки левого орудия
	public float btimeR = 0;			// Время перезарядки правого орудия
	GameManager GM; 					// Менеджер игры
	Rigidbody rb; 						// Корабль имеет физику
	GameObject hlbr; 					// Игровой объект - полоса здоровья корабля
	/// <summary>
	/// For the player this holds the main camera; for an enemy it holds the player ship, which is
	/// used as the aiming target.
	/// </summary>
	GameObject cam; 					// Игровой объект - корабль - КАМЕРА ПОИГРЕ
	Transform vcam; 					// Трансформ камеры с учетом тряски корабля при стрельбе
    GameObject WHL; 					// Игровой объект - Колеса руля
	public GameObject ENCNT; 			// Сколько кораблей игрока осталось в живых
	public Image rightR;
    public Image leftR;
	GameObject MPP; 					// Игровой объект - мышь (пока без применения)
	GameObject[] MPE;					// Игровой объект - мыши (пока без применения)


	float eng; 							// Рассчет доп скорости корабля от виндов
	float cntwin = 0.2f;				// Таймер проигрыша
	int kill; 							// Количество кораблей в игре на старте
	bool first; 						// Запуск обновления количества убитых кораблей пк
	float speedK;						// Текущая тяга корабля
	public GameObject[] GUNPACK;		// Наборы пушек
	public GameObject[] Shippack;		// Модели кораблей

	// Запускается до старта
	void Awake()
	{	
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();			// Просто ищем игр объект и берем скрипт
		ENCNT = GameObject.Find("EnemyCount");										// Просто ищем игр объект
		WHL =  GameObject.Find("WHEELCONTROLLER");									// Просто ищем игр объект

		// Only the player ship takes stats from the selected ship in Global; enemies keep their
		// inspector values.
		if (!isEnemy) 
		{
			cam =  GameObject.Find("Main Camera");									//Если не враг, то ищем камеру 
			ShipChange ();															// Меняем корабль
			findGUN ();																// Находим пушки
			sailsgroup = GameObject.FindGameObjectsWithTag ("Sail");				// Находим парусы
			z_max = new float[sailsgroup.Length];									// Рассчет высоты парусов
			z_loc = new float[sailsgroup.Length];
			for (int i = 0; i < sailsgroup.Length; i++) 
			{
				z_max [i] = sailsgroup [i].transform.localScale.z;					// Рассчет высоты парусов
			}
		}
		else
		{
			// Enemies aim and measure range against this object, so a ship named "ShipPlayer" must
			// exist when an enemy wakes.
			cam =  GameObject.Find("ShipPlayer");									// Если враг - ищем корабль игрока
		}
		vcam = GameObject.Find ("VecCam").transform;								// Находим vcam камера корабля для встряски
		rb = GetComponent<Rigidbody> ();											// Находим физику корабля игрока
	}

	//Обычный Старт
	void Start () 
	{
		sound = GameObject.Find("sound").GetComponent<AudioSource>();
		if (!isEnemy) 
		{
			hlbr = GameObject.Find("hlbr");
			audio = gameObject.GetComponent<AudioSource>();							// Звук корабля
			// The player's ship is moved to the "start" object, which the level prefab must contain.
			transform.position = GameObject.Find ("start").transform.position;		// Определяем точку старта корабля (старт уровня)
		}
	}

	void ShipChange()
	{
		Shippack[Global.TrainSelect].SetActive(true);										// Включаем выбранный корабль
		health = (int)Global.ships[Global.TrainSelect].health;								// Здоровье корабля
		// Worked example: a speed stat of 2 gives 300 + 200 = 500 thrust units.
		speed = 300 + Global.ships[Global.TrainSelect].speed  * 100; 						// Скорость кораля
		tspeed = 1200 + Global.ships[Global.TrainSelect].rotationspeed * 100;  				// Скорость поворота корабля
		bulspeed = 15 + Global.ships[Global.TrainSelect].range * 2;						// Скорость полета снарядов
		damage = 10 + Global.ships[Global.TrainSelect].damage * 2; 							// Урон, наносимый кораблем
		// Upper bound in seconds of the random delay before each gun fires; a boom stat of 6 gives
		// 1.3 - 0.3 = 1.0 s.
		canonier = 1.3f - Global.ships[Global.TrainSelect].boom/20f; 						// Разброс выстрелов
		// Reload time in seconds; a bullettime stat of 5 gives 5 - 2 = 3 s.
		bulletTime = 5 - Global.ships[Global.TrainSelect].bullettime/2.5f;					// Скорость перезарядки орудий
		Global.DAMAGEPlayer = damage;														// чисто для сообщения.
		for (int i = 0; i < GUNPACK.Length; i++) 											// Пушку выбиралем из массива в 
	    {																					// инспекторе в зависимости от выбора
	        // Only the first canon/2 gun packs are enabled, so a canon stat of 6 turns on packs 0,
	        // 1 and 2.
	        if (i < Global.ships[Global.TrainSelect].canon / 2)								// в прошлом меню
	        {
	            GUNPACK[i].SetActive(true);
	        }
	    }
	}

		void findGUN()
	{
		GameObject[] go = GameObject.FindGameObjectsWithTag("BCgun");					// Ищем все точки вылета снарядов по тегам
		GameObject[] go1 = GameObject.FindGameObjectsWithTag("BLgun");					// Ищем все точки вылета снарядов по тегам
		GameObject[] go2 = GameObject.FindGameObjectsWithTag("BRgun");					// Ищем все точки вылета снарядов по тегам


		vectorbc = new Transform[go.Length]; 											// Ищем все точки вылета снарядов по тегам
		vectorbl = new Transform[go1.Length];											// Ищем все точки вылета снарядов по тегам
		vectorbr = new Transform[go2.Length]; 											// Ищем все точки вылета снарядов по тегам

		// All three arrays are indexed by the centre-point count, so the level must have as many
		// BL and BR points as BC points.
		for (int i = 0; i < go.Length; i++) 
		{
			vectorbc [i] = go [i].transform;											// Ищем все точки вылета снарядов по тегам
			vectorbl [i] = go1 [i].transform;											// Ищем все точки вылета снарядов по тегам
			vectorbr [i] = go2 [i].transform;											// Ищем все точки вылета снарядов по тегам
		}

	}

	// Анимация перезарядки слева
	IEnumerator GunWaitL(int i, float random)
	{
		// The random wait spreads a broadside out over time instead of firing every gun in the
		// same frame.
		yield return new WaitForSeconds (random);										// сбиваем разброс выстрелов
		GameObject.Find("SoundBabah2").GetComponent<AudioSource>().Play();
		FireGunLeft (i);																// Стреляем слева - из объекта пушки
	}

	// Анимация перезарядки справа
	IEnumerator GunWaitR(int i, float random)
	{
		yield return new WaitForSeconds (random);										// сбиваем разброс выстрелов
		GameObject.Find("SoundBabah2").GetComponent<AudioSource>().Play();
		FireGunRight (i);	 															// Стреляем справа - из объекта пушки
	}

	void FireGunLeft(int i)
	{
		// Создать пушечное ядро и придать ему мощь в сторону вражеского корабля
		gob = Instantiate(bullet);
		gob.transform.position = vectorbl[i].position;
		// The shot is pushed along the line from centre point i to side point i, so the two points
		// of a pair set its direction.
		gob.GetComponent<Rigidbody>().AddForce(bulspeed * (vectorbl[i].position - vectorbc[i].position));
		// Создать облачко дыма после создания ядра
		gob = Instantiate (ptcl);														// Запуск эффекта дым
		gob.transform.position = vectorbl[i].position;
	}
	
	void FireGunRight(int i)
	{
		// Создать пушечное ядро и придать ему мощь в сторону вражеского корабля
		gob = Instantiate(bullet);
		gob.transform.position = vectorbr[i].position;
		gob.GetComponent<Rigidbody>().AddForce(bulspeed * (vectorbr[i].position - vectorbc[i].position));
		// Создать облачко дыма после создания ядра
		gob = Instantiate (ptcl);														// Запуск эффекта дым
		gob.transform.position = vectorbr[i].position;
	}


	public void Fire(int x)									// x = 1 справа, x = -1 слева
	{
		// Firing only happens during Play, so pause, win and lose screens ignore the fire buttons.
		if (GM.gameState == GameManager.GameState.Play) 	// Стрелять если игра происходит
		{
		// A side fires only when its timer is exactly 0; Update clamps it to 0 once it runs out.
		if(btimeL == 0 && x == -1)							// Если слева орудия не перезаряжаются и пользователь нажал рулл влево
		{
			btimeL = bulletTime;							// Рассчет перезарядки и запуск свойств игрока
			for (int i = 0; i < vectorbl.Length; i++)		// Стреляем все доступными орудиями 
			{
				StartCoroutine(GunWaitL(i, Random.Range(0f,canonier)));	
			}
		}
		if(btimeR == 0 && x == 1)											// Тоже и
		{																	// с
			btimeR = bulletTime;											// правой
			for (int i = 0; i < vectorbr.Length; i++)						// стороны
			{
				StartCoroutine(GunWaitR(i, Random.Range(0f,canonier)));
			}
		}
		}
	}

	// Обновление
	void Update () 
	{
		// Сохраняем кол-во кораблей
		if (!first) 
		{
			// Counted once on the first Update, so all enemy ships of the level must already exist
			// by then; the KILL text and the win check depend on it.
			kill = GameObject.FindGameObjectsWithTag ("EnemyShip").Length;
			first = true;
		}
		int nowkill = GameObject.FindGameObjectsWithTag ("EnemyShip").Length;
		// Если игра идет
		if (GM.gameState == GameManager.GameState.Play) 
		{
			// Рассчет перезарядки при любой игровой ситуации
			if(btimeL  > 0)
				btimeL  -= Time.deltaTime;
			else
				btimeL  = 0;
			
			if(btimeR  > 0)
				btimeR  -= Time.deltaTime;
			else
				btimeR  = 0;
			// НАш корабль
			if (!isEnemy)
			{
				// Управление парусами
				for (int i = 0; i < sailsgroup.Length; i++) 
				{
					z_loc [i] = Mathf.Lerp (sailsgroup [i].transform.localScale.z, z_max [i] * engine.GetSail(), Time.deltaTime);
					sailsgroup [i].transform.localScale = new Vector3 (sailsgroup [i].transform.localScale.x, sailsgroup [i].transform.localScale.y, z_loc [i]);
				}
				// Ускорение корабля от ветра для плаванья обратно
				eng = Mathf.Lerp (eng, -engine.GetEngine(), Time.deltaTime*0.1f);
				// Высота звука зависит от скорости
				audio.pitch = Mathf.Abs(eng) * Time.timeScale + 0.6f;
				// Reload fraction from 0 to 1; with bulletTime 3 and btimeR 1.5 the right
				// indicator is half full.
				float k = (bulletTime - btimeR) / bulletTime;
				// Индикаторы перезарядки
				water.emissionRate  = k;
				rightR.fillAmount = k;
				leftR.fillAmount = (bulletTime - btimeL) / bulletTime;

				
				// Поворот корабля
				if (Input.GetKey (KeyCode.LeftArrow)) 
				{
					// The ship turns with the arrow keys only while moving faster than 12, so it
					// cannot spin in place.
					if (GetComponent<Rigidbody> ().velocity.magnitude > 12) 
					{
						rb.AddTorque (new Vector3 (0, -tspeed * Time.deltaTime, 0));
					}
				} 
				else 
				{ 
					if (Input.GetKey (KeyCode.RightArrow)) 
					{
						if (GetComponent<Rigidbody> ().velocity.magnitude > 12) 
						{
							rb.AddTorque (new Vector3 (0, tspeed * Time.deltaTime, 0));
						}
					}
				}
				
				// Подруливающие весла
				if (Input.GetKey (KeyCode.UpArrow)) 
				{
				rb.AddRelativeForce (speed * Vector3.forward * Time.deltaTime);
				}
				else 
				{
					if (Input.GetKey (KeyCode.DownArrow)) 
					{
					rb.AddRelativeForce (-speed / 1.5f * Vector3.forward * Time.deltaTime);
					}
				}

				// Текст кол-ва кораблей
				ENCNT.GetComponent<Text> ().text = "KILL: " + (kill - nowkill)  + "/" + kill;  
				// Если убили всех  то клиент выиграл
				if (nowkill == 0) 
				{
					// The 0.2 s delay lets the last kill play out before the result screen stops
					// time.
					cntwin -= Time.deltaTime;				// Пауза перед выводом результата
					if (cntwin < 0) 
					{
						// 100f keeps the percentage in floating point; with a maximum of 200,
						// health 160 is 80% and gives 3 stars.
						if (health * 100f / Global.ships [Global.TrainSelect].health > 75) 
						{
							GM.playerInfo.Star = 3;			// 3 зв > 75% жизней
						} else if (health * 100f / Global.ships [Global.TrainSelect].health > 50) 
						{
							GM.playerInfo.Star = 2;			// 2 зв > 50% жизней
						} else GM.playerInfo.Star = 1;		// 1 зв < 50% жизней
						GM.Win ();							// Запуск вывода результата
						GM.ChangeState ("Win");				// и запуск стадии игры
					}
				}

				// Ускорение
				speedK = Mathf.Lerp (speedK, engine.GetEngine (), Time.deltaTime * 0.1f);
				// Из задней части корабля вылетают капли воды
				water.emissionRate = speedK * speed * Time.deltaTime;
				// speedK eases toward the engine value at a tenth of the frame rate, so thrust
				// builds and fades slowly.
				rb.AddRelativeForce (speedK * speed * Vector3.forward * Time.deltaTime);

				// Движение корабля при нажатой педали
				if (WHL.GetComponent<PedalLeft> ().buttonState == PedalLeft.ButtonState.Stay) {
					Debug.Log ("зашли");
					rb.AddRelativeForce (speed * Vector3.forward * Time.deltaTime);
				}
			
				// Рулль корабля
				float rudder = WHL.GetComponent<WheelControl> ().angle / 90f;
				// Ограничение поворота руля
				if (rudder > 1f) 
				{
					// Only the upper end is clamped; negative angles pass through unchanged.
					rudder = 1f;
				}
				rb.AddTorque (new Vector3 (0, rudder * tspeed * Time.deltaTime, 0));

				// Тряска камеры при перезарядке
				if(btimeL > 0.5)
				{
					// Shake amplitude falls with the cube of the remaining time; btimeL 2 and
					// bulletTime 4 give 8 * 0.3 / 4 = 0.6, times a random offset up to 0.6 per
					// axis.
					cam.transform.position = vcam.position + btimeL * btimeL * btimeL * 0.3f/bulletTime * new Vector3(Random.Range(-0.6f,0.6f),Random.Range(-0.6f,0.6f),Random.Range(-0.6f,0.6f));
				}
				else
				{
					cam.transform.position = vcam.position;
				}

				// кнопки для пк
				if (Input.GetKey (KeyCode.A) && btimeL == 0) 
				{
					Fire (-1);
				}
				
				if (Input.GetKey (KeyCode.D) && btimeR == 0) 
				{
					Fire (1);
				}

                // Health is clamped to 0 so the health bar does not go negative after losing.
                if (health <= 0)			// Проиграли если здоровье закончилось
                {
                    health = 0;
                    GM.Lose();
                    GM.ChangeState("Lose");
                }

				// показ здоровья
				hlbr.transform.localScale = new Vector3 (health / Global.ships [Global.TrainSelect].health, 1f, 1f);
			} 
			else 
			{
				if (health <= 0)			// Проиграли если здоровье закончилось
				{
					// The die flag makes the sinking, sound and Destroy happen only once, even
					// though health stays at or below 0 on later frames.
					if(!die)				// Если взорван то запускаем только один взрыв чтобы не 
					{						// объекта взорвались единовременно и улетели за карту.
						sound.Play();
						die = true;								// Отмечаем корабль как взорванный
						transform.position = transform.position + new Vector3(0, -0.2f, 0);	// Опускаем корабль
						transform.Rotate (new Vector3 (0.3f, 0, 0.05f));		// Добавляем крен
						Destroy (gameObject, 5.0f);				// Удаляем через 5 секунд
					}
				}
				else 
				{
					// Для авторежимов: 
					// Автоповорот от игрока
					float d;
					d = Vector3.Distance(cam.transform.position, transform.position); 			// Просто определяем растояние между объектом...
					if(autoaim && d > 35f)
						{
							// LookAt faces the player, then the 90 degree turn brings a broadside
							// toward the player; this only happens beyond 35 units.
							transform.LookAt(cam.transform.position);							// и камерой (т.к. игрок - камера) - сводим к нулю
							if(aimleft)
							{
								transform.Rotate(new Vector3(0,90,0)); 							// Крутим на 90 градусов
							}
							else
							{
								transform.Rotate(new Vector3(0,-90,0)); 						// или в другую сторону
							}
						}

					if(aimmove && Vector3.Distance(cam.transform.position, transform.position) > 35f)
						{
						}
				
						// И потом, если игрок в зоне досягаемости (85f метры) стреляем.
					if(Vector3.Distance(cam.transform.position, transform.position) < 85f) 
					{
						if(!aimmove)
						{
							if(aimleft)					// Левый не сдвигается
							{
								Fire(-1);
							}
							else						// Правый тоже.
							{
								Fire(1);
							}
						} 
						else 							// Кто-то двигается (пока работает не совсем корректно
						{
							// The integer Random.Range excludes its upper bound, so this yields 1
							// or 2 with even odds.
							if(Random.Range(1,3) == 1)	// Стреляем в случайную сторону
							{
							Fire(1);
							}
							else
							{
							Fire(-1);
							}

						}
					}
				}
			}
		}
	}

	// Триггеры или коллайдрер при коллизии (Провека на столкновения)
	void OnTriggerEnter(Collider col)
	{
		if (!isEnemy) 
		{
			// Если в наш корбаль попали
			if (col.gameObject.tag == "EnemyBullet") 
			{
				// Damage per hit grows with the level; on level 3 a hit takes 3 + 4 = 7 health.
				health -= GM.playerInfo.LevelCurrent + 4;					// Забираем здоровье
				gob = Instantiate (ptcl);									// Запускаем взрыв
				gob.transform.position = col.transform.position;			// в момент попадания
				Destroy (col.gameObject);									// удаляем опасный снаряд
			}

			if (col.gameObject.tag == "EnemyShip") 
			{
				health -= 30;												// Столкнулись с вражеским кораблем - забираем здоровье
			}
			if (col.gameObject.name == "mine") 
			{
				health -= 55;												// Мина - тоже.
			}

		} 
		else 
		{
			if (col.gameObject.tag == "PlayerBullet") 
			{
				// Damage is truncated to an int, so a damage of 13.6 removes 13 health.
				health -= (int)damage;										// Если вражеский корабль получил пулю от	
				Destroy (col.gameObject);									// игрока - удаляем ядро
			}
		}
	}
}
