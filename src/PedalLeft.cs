/*
 * Turns mouse or touch input over its screen rectangle into a button state, and draws the button
 * while the game runs. Update reads the mouse state from the base class and falls back to touches
 * when the cursor is out or only hovering. The ship adds forward force while the state is Stay.
 */
using UnityEngine;

public class PedalLeft : SomeControl {

	public enum ButtonState
	{
		Normal,
		Down,
		Stay,
		Up
	}
	public Texture2D buttonTexture; 		// Текстура кнопок
	public bool enableMultiTouch; 			// Мульти-тачи
	public float ButtonSize; 				// Размер кнопки относительно высоты экрана
	public float OffSet; 					// Смещение кнопки
	public float BottomPadding; 			// Отступ снизу
	public bool show = true;
	
	public ButtonState buttonState = ButtonState.Normal; // Состояние кнопки

	protected override void Start()
	{
		base.Start();
		
		// The button is square and scales with screen height: at 1000 px, with ButtonSize 0.2 and
		// BottomPadding 0.05, it is 200 by 200 with its top at 1000 - 200 - 50 = 750.
		float width = Screen.height * ButtonSize;
		float height = Screen.height * ButtonSize;
		float OffsetX;
		float OffsetY;
		OffsetX = Screen.height * OffSet;
		OffsetY = Screen.height - height - Screen.height * BottomPadding;
		
		ControlRect = new Rect(OffsetX, OffsetY, width, height);
	}
	
	protected override void Update()
	{
		base.Update();
		
		// проверяем состояние мыши
		switch (mouseState)
		{
		case MouseState.Out:
			CheckTouches(); 					// если за границами, , проверяем касания, возможно игрок играет под мобильным.
			break;
		case MouseState.Hover:
			CheckTouches();
			break;
		case MouseState.Down:
			buttonState = ButtonState.Down;
			break;
		case MouseState.Up:
			buttonState = ButtonState.Up;
			break;
		case MouseState.Stay:
			buttonState = ButtonState.Stay;
			break;
		}
	}
	private void CheckTouches()
	{
		if (hasTouches)
		{
			if (enableMultiTouch)
			{
				// Each registered touch overwrites the state, so the last one decides it.
				for (int i = 0; i < touches.Count; i++)
				{
					if (touches[i].phase == TouchPhase.Began)
					{
						buttonState = ButtonState.Down;
					}
					else
					{
						buttonState = ButtonState.Stay;
					}
				}
			}
			else
			{
				if (GetTouch(0).phase == TouchPhase.Began)
				{
					buttonState = ButtonState.Down;
				}
				else
				{
					buttonState = ButtonState.Stay;
				}
			}
		}
		else
		{
			buttonState = ButtonState.Up;
		}
	}
	
	void OnGUI()
	{
		// A zero time scale means pause, win or lose, so the button is hidden then.
		if (Time.timeScale > 0f)
		{
			GUI.DrawTexture(ControlRect, buttonTexture, ScaleMode.ScaleToFit);
		}
	}
}
