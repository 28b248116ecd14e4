/*
 * Routes touches to registered controls. Each frame, a touch that began goes to the first control
 * in sorted order whose rectangle contains it. A touch that ended or was cancelled is removed from
 * every control. AddControl re-sorts the list after each addition, using the comparer from the
 * control class.
 */
using UnityEngine;
using System.Collections.Generic;

public class TouchController : MonoBehaviour {

	public static TouchController Instance;

	private List<SomeControl> controls;

	private int screenHeight;

	void Awake() {
		Instance = this;
		screenHeight = Screen.height;
		controls = new List<SomeControl>();
	}
	
	// Update is called once per frame
	void Update () {
		for(int i = 0; i < Input.touchCount; i++) {
			Touch touch = Input.touches[i];
			switch(touch.phase) {
			case TouchPhase.Began:
				AddTouch(touch);
				break;
			case TouchPhase.Canceled:
				RemoveTouch(touch);
				break;
			case TouchPhase.Ended:
				RemoveTouch(touch);
				break;
			}
		}
	}

	public void AddControl(SomeControl control) {
		controls.Add(control);
		controls.Sort(new SomeControl.ControlComparer());
	}

	void AddTouch(Touch touch) {
		// Touch y counts up from the bottom, but GUI rectangles count down from the top; e.g. at
		// height 1080, a touch at y 100 becomes 980.
		Vector2 position = new Vector2(touch.position.x, screenHeight - touch.position.y);
		for(int i = 0; i < controls.Count; i++) {
			if (controls[i].ControlRect.Contains(position)) {
				controls[i].AddFinger(touch.fingerId);
				break;
			}
		}
	}

	void RemoveTouch(Touch touch) {
		for(int i = 0; i < controls.Count; i++) {
			// Removal skips the hit test, so a finger that slid off its control is still released.
			controls[i].RemoveFinger(touch.fingerId);
		}
	}
}
