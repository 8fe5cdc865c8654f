/*
 * Sets Global.gRotBodyAngle from a strip at the left edge that sits above the arm-length strip. A
 * finger claims the control by touching the catch band and keeps it while steering anywhere in the
 * strip. On lift or cancel the id is freed and the angle zeroed. With no touches,
 * Global.ResetTouch runs each frame, and off mobile the mouse or the Left and Right arrows take
 * over.
 */
using UnityEngine;

public class csBodyRot : MonoBehaviour {
	
	Rect touchArea;
	Rect catchArea;
	Vector2 curPos;
	Vector2 startPos;
	Vector2 lastPos;
	
	// Use this for initialization
	void Start () {
		Global.LoadData();
		// In top-left coordinates this strip spans 13% to 41% of the height, and the catch band
		// spans 22% to 32%.
		touchArea = new Rect(0f, Screen.height * 0.13f, Screen.width * 0.1f, Screen.height * 0.28f);
		catchArea = new Rect(0f, Screen.height * 0.22f, Screen.width * 0.1f, Screen.height * 0.1f);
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
						if(Global.BodyRotId == -1) {
							if(catchArea.Contains(curPos)) {
								Global.BodyRotId = Global.Reg_BodyRotId(touch.fingerId);
							}
						}
						if(Global.BodyRotId != -1)
							if(Global.BodyRotId == touch.fingerId)
								ProcessRotBody();
					}
					
					if(touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended) {
						if(Global.BodyRotId == touch.fingerId) {
							Global.BodyRotId = -1;
							Global.gRotBodyAngle = 0f;
						}
					}
				}
			}
		}else {
			if(Input.GetMouseButton(0)) {
				curPos = ScreenToGUIPoint(Input.mousePosition);
				
				if(touchArea.Contains(curPos)) {
					ProcessRotBody();
				}
			}else if(Input.GetKey(KeyCode.LeftArrow)) {
				Global.gRotBodyAngle = -0.5f;
			}else if(Input.GetKey(KeyCode.RightArrow)) {
				Global.gRotBodyAngle = 0.5f;
			}else {
				Global.gRotBodyAngle = 0f;
			}
		}
	}
	
	void ProcessRotBody() {
		// Example at screen height 1000: the centre is 270 and the half-height is 140, so a finger
		// at y 200 gives (200 - 270) / 140 = -0.5.
		Global.gRotBodyAngle = (curPos.y - touchArea.center.y) / (touchArea.height / 2);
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
