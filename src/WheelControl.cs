/*
 * Steering wheel whose Angle follows drags inside its rectangle and eases back to zero when
 * released. OnGUI draws the texture rotated by Angle about the rectangle's centre.
 */
using UnityEngine;

public class WheelControl : SomeControl {

	public Texture wheelTexture;

	public float maxAngle;

	public float wheelSize;
	
	public float BottomPadding;

	public float angle;
	public float Angle {
		get { return angle; }
		// The setter clamps to ±maxAngle; e.g. with a maxAngle of 90, setting 120 stores 90.
		// Writing the public field angle skips the clamp.
		set { angle = Mathf.Clamp(value, -maxAngle, maxAngle);}
	}

	public bool show = true;

	protected override void Start () {
		base.Start();
		float x,y;
		// Width is wheelSize × screen height and height is 91% of that; e.g. at height 1000 with
		// wheelSize 0.3, the rect is 300×273 and sits 360 from the right edge.
		float widthSize = Screen.height * wheelSize;
		float heightSize = Screen.height * wheelSize * 0.91f;
		x = (Screen.width - widthSize * 1.2f);
		y = (Screen.height - heightSize-Screen.height*BottomPadding);
		ControlRect = new Rect (x, y, widthSize, heightSize);
	}

	protected override void Update() {
        if (Time.timeScale > 0) { 

		base.Update();
		Vector2 pos = Vector2.zero;
		Vector2 deltaPos = Vector2.zero;

		if (mouseState == MouseState.Stay) {	
			pos = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			deltaPos = new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));
			deltaPos*= 5;
			UpdateWheel(pos, deltaPos); 
		} else if (hasTouches) {
			Touch touch = GetTouch(0);
			pos = new Vector2(touch.position.x, Screen.height - touch.position.y);
			deltaPos = new Vector2(touch.deltaPosition.x, touch.deltaPosition.y );
			UpdateWheel(pos, deltaPos);
		} else {
			// Each frame keeps about 1 − 3·dt of the angle, roughly 95% at 60 fps.
			Angle = Mathf.Lerp(Angle, 0, Time.smoothDeltaTime*3);
		}
	}
	}

	void UpdateWheel(Vector2 position, Vector2 delta) {
		delta.x *= 1;
		delta.y *= 1;
			// GUI y grows downward, so below the centre a rightward drag lowers the angle and
			// above it raises it. Vertical drags flip sign across the vertical centre line, so the
			// rotation follows the drag.
			if (position.y > ControlRect.center.y) {
				Angle -= delta.x;
			} else {
				Angle += delta.x;
			}
			if (position.x < ControlRect.center.x) {
				Angle += delta.y;
			} else {
				Angle -= delta.y;
			}
	}

	void OnGUI() {
        if (Time.timeScale > 0)
        {

            // Saving and restoring GUI.matrix keeps the rotation from affecting GUI drawn later.
            Matrix4x4 matrix = GUI.matrix;
            GUIUtility.RotateAroundPivot(Angle, ControlRect.center);
            
                GUI.DrawTexture(ControlRect, wheelTexture, ScaleMode.StretchToFill);

            GUI.matrix = matrix;
        }
	}
}
