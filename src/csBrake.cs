/*
 * Sets Global.Brake from a box near the lower right of the screen and cuts Global.Motor while the
 * box is pressed. There is no catch band here: when the control is free, a finger anywhere in the
 * box registers through Global.Reg_BrakeId. That finger keeps the control until its touch ends,
 * which zeroes the brake. Off mobile, a mouse press in the box or the End key applies it.
 */
using System;
using UnityEngine;

public class csBrake : MonoBehaviour {
	
	Rect touchArea;
	Vector2 curPos;
	Vector2 startPos;
	Vector2 lastPos;
	
	// Use this for initialization
	void Start () {
		touchArea = new Rect(Screen.width * 0.7f, Screen.height * 0.85f, Screen.width * 0.15f, Screen.height * 0.15f);
	}
	
	// Update is called once per frame
	void Update () {
		if(Global.gGamePaused) return;
		if(Global.GameState == ConstValue.gsFinished) return;
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			int i = Input.touchCount;
			if(i == 0) {
				Global.ResetTouch();
			}else {
				for(int j=0;j<i;j++) {
					Touch touch = Input.GetTouch(j);
					curPos = ScreenToGUIPoint(touch.position);
					if(touchArea.Contains(curPos)) {	
						if(Global.BrakeId == -1) {
							Global.BrakeId = Global.Reg_BrakeId(touch.fingerId);
						}
						
						if(Global.BrakeId != -1) {
							if(Global.BrakeId == touch.fingerId)
								ProcessBrake();
						}
					}
					
					if(touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended) {
						if(Global.BrakeId == touch.fingerId) {
							Global.BrakeId = -1;
							Global.Brake = 0f;
						}
					}
				}
			}
		}else {
			if(Input.GetMouseButton(0)) {
				curPos = ScreenToGUIPoint(Input.mousePosition);
				if(touchArea.Contains(curPos)) {
					ProcessBrake();
				}
			}else if(Input.GetKey(KeyCode.End)) {
				Global.Brake = 1f;
			}else {
				Global.Brake = 0f;
			}
		}
	}
	
	void ProcessBrake() {
		// Brake grows from the box's top edge downward and reaches 1 at 70% of the box height. At
		// screen height 1000 the box starts at 850 and 0.7 × 150 = 105, so y 955 gives 1 and y 990
		// gives about 1.33.
		if(curPos.y < touchArea.y + touchArea.height) {
			Global.Brake = (curPos.y - touchArea.y) / (touchArea.height * 0.7f);
			
			Global.Motor = 0f;
		}
	}
	
	// Convert screen coordinates into GUI coordinates with (0,0) at the top left
	private Vector2 ScreenToGUIPoint(Vector2 input)
	{
	    // Just invert the y coordinate
	    return new Vector2(input.x, Interpolate(input.y, Screen.height, 0, 0, Screen.height));
	}
	
	private float Interpolate(float xVar, float xMin, float xMax, float yMin, float yMax) {
		return ((xVar - xMin) / (xMax - xMin)) * (yMax - yMin) + yMin;
	}
	
	void OnGUI() {
	}
}
