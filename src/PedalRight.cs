/*
 * Works like the left pedal: mouse states map straight to button states, and touches decide the
 * state when the cursor is out or hovering. The rectangle is taller than it is wide, not square.
 */
using UnityEngine;

public class PedalRight : SomeControl {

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
		
		// At 1000 px screen height and ButtonSize 0.2, this gives 150 by 300, and with
		// BottomPadding 0.05 the top edge sits at 1000 - 300 - 50 = 650 in GUI coordinates.
		float width = Screen.height * ButtonSize *0.75f;
		float height = Screen.height * ButtonSize *1.5f;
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
				// Each touch overwrites the state, so the last one decides it.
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
			// With no registered touches the button counts as released.
			buttonState = ButtonState.Up;
		}
	}
	
	void OnGUI()
	{
		// Drawn only while time runs, so it disappears on pause, win or lose.
		if (Time.timeScale > 0f)
		{
			GUI.DrawTexture(ControlRect, buttonTexture, ScaleMode.ScaleToFit);
		}
	}
}
