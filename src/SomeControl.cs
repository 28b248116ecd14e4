using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Base class for on-screen controls; it keeps the list of fingers assigned to this control and
/// turns them into current Touch data each frame.
/// </summary>
public class SomeControl : MonoBehaviour
{
	// Состояние управления
	public enum ControlState
	{
		Control,
		World
	}

	// Состояние мыши 
	public enum MouseState
	{
		Out,
		Hover,
		Down,
		Stay,
		Up
	}

	// Приоритеты (Высокий-средний-низкий)
	public enum Priority
	{
		Low,
		Middle,
		High
	}

	// Сравнение контроля по приоритету
	public class ControlComparer : IComparer<SomeControl>
	{
		int CheckPriority(SomeControl.Priority pr1, SomeControl.Priority pr2)
		{
			int a;
			if (pr1 == SomeControl.Priority.High) {
				a = 2;
			} else if (pr1 == SomeControl.Priority.Middle) {
				a = 1;
			} else {
				a = 0;
			}

			int b;
			if (pr2 == SomeControl.Priority.High) {
				b = 2;
			} else if (pr2 == SomeControl.Priority.Middle) {
				b = 1;
			} else {
				b = 0;
			}
			 
			// Returning 1 when the first control has lower priority makes higher priorities sort
			// first: High, then Middle, then Low.
			if (a < b)
			{
				return 1;
			}
			if (a == b)
			{
				return 0;
			}
			return -1;
		}

		public int Compare(SomeControl x, SomeControl y)
		{
			// Control-state controls always sort before World ones; priority only breaks ties
			// within the same state.
			if (x.state == ControlState.Control && y.state == ControlState.Control)			// Если оба элемента - активное управление
			{
				return CheckPriority(x.priority, y.priority);								// Проверяем их приоритет.
			}
			if (x.state == ControlState.Control && y.state == ControlState.World)			// Если первый - управление, а второй нет
			{
				return -1;																	// Управление - важнее.
			}
			if (x.state == ControlState.World && y.state == ControlState.Control)			// Если первый - не управление, а второй - управление
			{
				return 1;																	// Второй важнее.
			}
			if (x.state == ControlState.World && y.state == ControlState.World)				// Если оба не управление
			{
				return CheckPriority(x.priority, y.priority);								// То проверяем приоритеты
			}
			return 1;
		}
	}

	public ControlState state = ControlState.Control;									//ОБЪЯВЛЯЕМ СОСТОЯНИЕ КОНТРОЛЛЕРА - Управление
	public Priority priority = Priority.Low;											//И НИЗКИЙ ПРИОРИТЕТ.
	public MouseState mouseState;														//А ТАКЖЕ ПОКАЗ СОСТОЯНИЯ МЫШИ. (in/out/stay/click)
	
	private List<int> fingers = null;													//ВЫДЕЛЯЕМ МЕСТО ПОД КАСАНИЯ ЭКРАНА.
	/// <summary>
	/// The height is read once in Awake and is used to flip touch y into GUI coordinates, where y
	/// grows downward.
	/// </summary>
	private int screenHeight;															// Высота экрана
	
	// Получить/установить контрл контроллера
	public Rect ControlRect
	{
		get; 
		set;
	}

//Блок программного запуска
	protected virtual void Awake()
	// Запуск этого до основых методов
	{
		fingers = new List<int>();
		touches = new List<Touch>();
		screenHeight = Screen.height;
	}

	protected virtual void Start()
	// Запуск этого после Awake до Update
	{
		// добавляем этот контрол в список
		TouchController.Instance.AddControl(this);										// Регистрируем контрол в TouchController
	}

	protected virtual void Update()
	// Запуск обновления контроллера
	{
		// The touch list is rebuilt from scratch each frame, so touches hold only fingers that are
		// still on screen.
		UpdateTouches();
		UpdateMouse();
	}

//Блок обновления мыши
		
	// Обновление курсора мыши
	private void UpdateMouse()
	{
		// Считываем позицию мыши
		Vector2 mousePosition = new Vector2(Input.mousePosition.x, screenHeight - Input.mousePosition.y);
		

		// проверяем состояние мыши / Если мы в зоне контроллера
		if (ControlRect.Contains(mousePosition)) {
			if (Input.GetMouseButtonDown (0)) {					// Нажали кнопку мыши
				mouseState = MouseState.Down;					// и определил ДОУН
			} else if (Input.GetMouseButtonUp (0)) {			// Отпустили - АП
				mouseState = MouseState.Up;
			} else if(Input.GetMouseButton(0)) {				// Если не тапаем а задержались на кнопочке - СТЭЙ
				mouseState = MouseState.Stay;
			} else {											// Не юзаем кнопку - мышь НАД (над кнопками)
				mouseState = MouseState.Hover;
			}
		} else {												// Иначе - OUT
			mouseState = MouseState.Out;
		}
	}
// для каждого пальца свое обновление
	
	// Перечень registered касаний
	protected List<Touch> touches {
		get;
		set;
	}
	// исследуем каждый контрол на наличие зарегестрированных прикосновений к экрану
	private void UpdateTouches()
	{
		// Очистка зареганных касаний
		touches.Clear();

		// Обновление касаний
		for (int i = 0; i < fingers.Count; i++)
		{
			Touch touch;
			// A finger that has lifted is no longer in Input.touches and is skipped without being
			// unregistered.
			if (FindTouch(fingers[i], out touch))
			{
				touches.Add(touch);							// Добавляем касание в список
			}
		}
	}

	// найти касания по айди пальця
	private bool FindTouch(int fingerId, out Touch touch)
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			if (Input.touches[i].fingerId == fingerId)
			{
				touch = Input.touches[i];
				return true;				// ТАЧ - Массив длинной идентичное количеству прикосновений к экрану
			}							// а fingerId - идентификатор касания, поэтому мы циклом ищем нужное касание
		}
		// The out value must be assigned on every path; the empty Touch is never added because
		// false is returned.
		touch = new Touch();
		return false;
	}
//Блок геттеров для получения нажатий на контроллер
	
	// Количество нажатий на экран
	protected int touchCount
	{
		// Ввести количество касаний и возвращать значение
		get {
			return touches.Count;
		}
	}

	// Можно ли кликнуть на конпку (лежит ли к ней палец)
	public bool hasTouches
	{
		get {
			return touchCount > 0;
		}
	}
	
	// Получить касание по индексу
	protected Touch GetTouch(int i)
	{
		return touches[i];
	}

	// Получить позицию касания
	protected Vector2 GetTouchPosition(int i)
	{
		return new Vector2(touches[i].position.x, screenHeight - touches[i].position.y);
	}

	// Получить относительную позицию касания
	protected Vector2 GetRelativeTouchPosition(int i)
	{
		Vector2 touchPosition = GetTouchPosition(i);
		// The result is 0 to 1 inside the rect on each axis; a touch at the rect's centre gives
		// (0.5, 0.5).
		float x = (touchPosition.x - (ControlRect.center.x - ControlRect.width/2))/ControlRect.width;
		float y = (touchPosition.y - (ControlRect.center.y - ControlRect.height/2))/ControlRect.height;
		return new Vector2(x, y);
	}

	//Блок управления касаниями
	
	// добавляем зарегистрированный палец для данного контрола
	public void AddFinger(int fingerId)
	{
		// Duplicates are not checked, so adding the same finger twice puts its touch in the list
		// twice.
		fingers.Add(fingerId);
	}
	
	// Удаляем регистрацию прикосновений
	public void RemoveFinger(int fingerId)
	{
		fingers.Remove(fingerId);
	}
}
