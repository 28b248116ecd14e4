/*
 * On-screen toggle button drawn in one of two textures. Start sizes and places its rectangle from
 * the screen height. Update is skipped while time is paused; otherwise it turns the mouse state or
 * the touches into a buttonState, and a hold after enough other frames flips moveUp. OnGUI draws
 * buttonTexture1 while moveUp is true and buttonTexture2 otherwise.
 */
using UnityEngine;

public class Transmission : SomeControl {

	public Texture2D buttonTexture1;
	public Texture2D buttonTexture2;

	public enum ButtonState {
		Normal = 0,
		Down,
		Stay,
		Up
	}

	public bool enableMultiTouch;

	public ButtonState buttonState;

	public bool moveUp;

	public float ButtonSize;

	public float OffSet;

	public float BottomPadding;

	protected override void Start () {
		base.Start();
		float x, y;
		// The rect is 0.8 × ButtonSize × screen height wide and 1.5 times that factor tall; e.g.
		// on 1920×1000 with ButtonSize 0.2, OffSet 0.05 and BottomPadding 0.05, it is 160×300 at
		// (1710, 650).
		float heightSize = Screen.height * ButtonSize * 0.8f;
		float widthSize = Screen.height * ButtonSize *1.5f;
		x = (Screen.width - Screen.height * OffSet - heightSize);
		y = (Screen.height - widthSize-Screen.height*BottomPadding);
		ControlRect = new Rect (x, y, heightSize, widthSize);
        moveUp = true;
        tmp = 0;
	}

	public bool show = true;

	private int tmp;

	private bool HovOff;

	protected override void Update () {
        if (Time.timeScale > 0)
        {
            base.Update();
            switch (mouseState)
            {
                case MouseState.Out:
                    CheckTouches();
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
            // tmp counts frames not in Stay. A hold flips moveUp only if more than 5 such frames
            // passed, and resetting tmp to 0 stops further flips during the same hold.
            if (buttonState == ButtonState.Stay)
            {
                if (tmp > 5)
                {
                    tmp = 0;
                    moveUp = !moveUp;
                }
            }
            else
            {
                tmp++;
            }
        } 
	}

	void CheckTouches() {
		if (hasTouches) {
			if (enableMultiTouch) {
				// Each touch overwrites buttonState, so the last touch in the list decides.
				for(int i = 0; i < touches.Count; i++) {
					if (touches[i].phase == TouchPhase.Began) {
						buttonState = ButtonState.Down;
					} else {
						buttonState = ButtonState.Stay;
					}
				}
			} else {
				if (GetTouch(0).phase == TouchPhase.Began) {
					buttonState = ButtonState.Down;
				} else {
					buttonState = ButtonState.Stay;
				}
			}
		} else {
			// With no touches the state is Up, so tmp starts counting again.
			buttonState = ButtonState.Up;
		}
	}

	void OnGUI() {
        if (Time.timeScale > 0)
        {
            
            if (moveUp)
            {
                GUI.DrawTexture(ControlRect, buttonTexture1);
            }
            else
            {
                GUI.DrawTexture(ControlRect, buttonTexture2);
            }
        }
	}
}
