using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameManager : MonoBehaviour 
{
	/// <summary>
	/// Anything other than Play also stops ship control and firing in Ship.
	/// </summary>
	public enum GameState{		// Стадия игры: например, если остановить игру это пауза, а стадия окон WIN, LOSE
		Play,
		Pause,
		Win,
		Lose
	}
	[System.Serializable]
	public struct PlayerData{	// Получить статус игрока, выбранный уровень, поднятый уровень, набранные очки, звезды
		public int LevelCurrent;
		public int LevelEnded;
		public int LevelMax;
		public int Score;
		public int Star;
	}
		
	public GameObject screenGame;				// Окно игры
	public GameObject screenPause;				// Окно ПАУЗЫ
	public GameObject screenWin;				// Окно Победы
	public GameObject screenLose;				// Окно Поражения
	public GameState gameState;					// Состояние игры
	public GameObject[] levelsall;				// Количество уровней
	public Text Score;							// А сколько он заработал очков?
	int scorePending ;							// Очки, еще не добавленные к счету
	public WheelControl wheel;					// Колесо управления рулем
    public GameObject left;						// Кнопки пушек левая
    public GameObject right;					// Кнопки пушек права
	public PlayerData playerInfo; 				// Данные игрока
	public bool move; 							// Движется или нет
	public Sprite[] star;						// Спрайты с картинками звезд

	// Запуск уровней
	void Start () 
	{
		LoadPlayerData();						// Проверяем какие уровни были пройдены
		// The prefab index is LevelCurrent - 1, so LevelCurrent must be at least 1 and at most
		// levelsall.Length.
		Instantiate(levelsall[playerInfo.LevelCurrent-1]);						// Клонируем игровое поле 
		playerInfo.Star = 0;					// И обнуляем звезды
		ChangeState ("Play");					// И делаем игру автоматически активной (без нажатия кнопок)
	}
	
	// Основной цикл
	void Update () 
	{
		if (gameState == GameState.Play) 				// Если игра идет значит обновляем показатели Score
		{
			UpdateGUI ();
		}
	}

	void UpdateGUI()
	{
		Score.text = playerInfo.Score.ToString(); 		// Сколько сейчас Score у игрока
	}

	//  Добавление очков
	public void ADDSCORE(int score)
	{
		scorePending +=score; 							// и добавляет к этим очкам score
		StartCoroutine (AddScore ());
	}

	// Обновление очков в GUI
	IEnumerator AddScore()
	{
		// Waiting one frame's length spreads the score count-up over several frames.
		yield return new WaitForSeconds(Time.deltaTime); 
		playerInfo.Score += 3; 							// Каждый обновленный кадр добавляем 3 очка
		scorePending -= 3;
		// Score rises in steps of 3, so adding 10 gives 12 and leaves scorePending at -2, which is
		// carried into the next ADDSCORE.
		if(scorePending > 0)
		{
			StartCoroutine (AddScore ());				// Пока остались очки - продолжаем
		}
	}
		
	// Метод для смены состояния игры
	// Меняет состояние игровых объектов при нажаитии кнопок в пауознам меню или на уровне
	public void ChangeState(string state)
	{
		Debug.Log ("Switch game state to "+state);
		switch(state)
		{
		// Игра активна
		case "Play":
			gameState = GameState.Play;					// Стадия игры - игра - состояние кнопок
			Time.timeScale = 1f;						// Игра идет
			wheel.enabled = true;						// Рулевое колесо активно
			left.SetActive(true);						// Кнопочки активны
			right.SetActive(true);						// Все вообщем
		break;

		// Пауза
		case "Pause":
			gameState = GameState.Pause;				// Стадия игры - пауза - только выход
			// A timeScale of 0 also freezes physics and WaitForSeconds coroutines, so pending
			// shots wait until play resumes.
			Time.timeScale = 0f;						// Игра на паузе
			wheel.enabled = false;						// Колесо не рассчитывается
			left.SetActive(false);						// Кнопки уже не пашут
			right.SetActive(false);						// Вообще по нулям
			break;

		// Победа
		case"Win":
			gameState = GameState.Win;					// Стадия игры - победа
			Time.timeScale = 0f;						// Игра остановлена
			wheel.enabled = false;						//	Руль как руль - не работает
			left.SetActive(false);						// Кнопки не нужны
			right.SetActive(false);						// Так что они не активны
			break;
			
		// Проигрыш
		case"Lose":
			gameState =  GameState.Lose;				// Стадия игры - проигрыш
			Time.timeScale = 0f;						// Игра остановлена
			wheel.enabled = false;						//	Руль как руль - не работает
			left.SetActive(false);						// Кнопки не нужны
			right.SetActive(false);						// Так что они не активны
			break;

		default:
			Debug.LogWarning ("STATE NOT FOUND!");
			break;
		}
	}

	// Флаг движения
	public void moveup()
	{
		move = true;
	}
	
	public void unmoveup()
	{
		move = false;
	}
	
	// Метод для перехода на заново запуск уровня
	public void LevelRestart()
	{
		SavePlayerData ();						// сохраняем прогресс
		Time.timeScale = 1f;					// На нормальной скорости
		Application.LoadLevel ("level1");		// и перезагружаем игру
	}
	
	// Метод для перходо на слудующий уровень.
	public void LevelNext()
	{	
		// The level never goes past 10, so winning level 10 replays level 10.
		if (playerInfo.LevelCurrent < 10) 
		{
			playerInfo.LevelCurrent++; 				// Если пройден меньше чем десятый уровень 
		}
		SavePlayerData ();							// Сохраняем прогресс
		Time.timeScale = 1f;						// На нормальной скорости
		Application.LoadLevel ("level1");			// Перехождим
	}

	// Метод для перхода на левел менюшку 
	public void LoadMenu()
	{
		// The value tells the menu scene which screen to open: 0 here, 1 in LoadMenulLevel.
		PlayerPrefs.SetInt("param_level" , 0);		// Сохраняем левел в боевую зону
		SavePlayerData ();							// Сохраняем глобальные данные.
		Time.timeScale = 1f;						// На нормальной скорости
		Application.LoadLevel ("menu");				// Проваливаем в меню
	}

	// Метод для перхода на левел менюшку на левел выбора уровня
	public void LoadMenulLevel()
	{
		PlayerPrefs.SetInt("param_level" , 1);		// Сохраняем левел в меню уровня (для выбора в конкретном режиме плавания)
		SavePlayerData ();							// Сохраняем глобальные данные.
		Time.timeScale = 1f;						// На нормальной скорости
		Application.LoadLevel ("menu");				// Проваливаем в меню
	}

	// Метод для обработки состояния игры при проигрыше
	public void Lose()
	{
		Debug.Log ("Lose");
		screenGame.SetActive (false);				// Спрятать игровое поле в GUI
		screenLose.SetActive (true);				// Вывести игровое поле в GUI о проигрыше
	}
	
	// Метод для обработки состояния игры при выигрыше
	public void  Win()
	{
		Debug.Log ("Win "+playerInfo.Star.ToString()+ " stars");
		screenGame.SetActive (false);				// Спрятать игровое поле в GUI
		screenWin.SetActive (true);					// Вывести игровое поле в GUI о победе
		// The clamp keeps Star in 0..3, which is also the sprite index, so star needs four
		// entries.
		playerInfo.Star = Mathf.Clamp (playerInfo.Star, 0, 3);		// Ограничиваем количество звезд
		SetLevelStar (playerInfo.Star);				// Сохраняем звезды
		// Обновляем последний пройденный уровень.
		if(playerInfo.LevelCurrent > playerInfo.LevelEnded)			// Если текущий уровень больше пройденного
		{															// То увеличиваем его до того же значения 
			playerInfo.LevelEnded = playerInfo.LevelCurrent;		// Уровень
		}
		screenWin.transform.Find ("Image").GetComponent<Image> ().sprite = star [playerInfo.Star]; 	// Устанавливаем отображение звезд
	}

	// Метод для загрузки уровней и очков
	void LoadPlayerData()
	{
		// Уровней
		int location = PlayerPrefs.GetInt("Location", 1);
		// If a key is missing, the field keeps its serialized value.
		if (PlayerPrefs.HasKey ("LevelCurrent"+location)) 					// "LevelCurrent"+location
		{
			playerInfo.LevelCurrent = PlayerPrefs.GetInt ("LevelCurrent"+location); // Если были уровни
		}
		if (PlayerPrefs.HasKey ("LevelEnded"+location)) 					// "LevelEnded"+location
		{	
			playerInfo.LevelEnded = PlayerPrefs.GetInt ("LevelEnded"+location); 	// Если уровни пройдены
		}

		// Очков
		if (PlayerPrefs.HasKey ("Score")) 										// Загружаем все очки
		{
			playerInfo.Score = PlayerPrefs.GetInt ("Score");
		}
	}

	// Метод для сохранения уровней и очков
	void SavePlayerData()
	{	
		// Уровней
		int location = PlayerPrefs.GetInt("Location", 1);
		PlayerPrefs.SetInt ("LevelCurrent"+location, playerInfo.LevelCurrent);
		PlayerPrefs.SetInt ("LevelEnded"+location, playerInfo.LevelEnded);
		// Очков
		PlayerPrefs.SetInt ("Score", playerInfo.Score);
		// Localsave (commit)
		PlayerPrefs.Save ();
	}

	// Метод для расчета получения звезд пройденного уровня
	int GetLevelStar()
	{
		int stars = 0;
		string key = "lvl" + playerInfo.LevelCurrent.ToString ();
		if (PlayerPrefs.HasKey (key)) 
		{
			stars = PlayerPrefs.GetInt(key);
		}
		return stars;
	}

	// Врубить левую орудию
	public void PlayerFireLeft()
	{
		// The player ship is looked up by name on every press, so it must be named "ShipPlayer".
		GameObject.Find ("ShipPlayer").GetComponent<Ship> ().Fire (-1);
	}

	// Врубить правую орудию
	public void PlayerFireRight()
	{
		GameObject.Find ("ShipPlayer").GetComponent<Ship> ().Fire (1);
	}

	// Метод для записи полученных звезд на уровне
	public void SetLevelStar(int stars)
	{
		int oldstars = 0;
		string key = "lvl0_" + playerInfo.LevelCurrent.ToString ();		// Название ключа для записи в БД в нашей системе
		if (PlayerPrefs.HasKey (key)) 									// Если уже на этом уровне была игра
		{
			oldstars = PlayerPrefs.GetInt(key);							// Узнаем те звезды, которые были раньше и сохраняем
			// Stars are only ever raised; a worse result on a replay leaves the saved value.
			if (oldstars < stars) 										// Сохраняем их только если пройденны лучше
			{
				PlayerPrefs.SetInt(key, stars);
				Debug.Log ("saved stars: ");
				Debug.Log (stars);
			}
		} 
		else 															// Если на этом уровне игра была первый раза
		{
			PlayerPrefs.SetInt(key, stars);								// Сохраняем звезды.
			Debug.Log ("saved stars: ");
			Debug.Log (stars);
		}
	}
}
