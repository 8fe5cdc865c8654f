/*
 * Turns a touch or mouse on a strip at the left screen edge into Global.gStepArmLong. On iPhone
 * and Android a finger must first land in the smaller catch band to claim the control. After that
 * only that finger steers it, and lifting it frees the claim and zeroes the value. ProcessArmLong
 * reads curPos, so Update sets it first.
 */
using UnityEngine;

public class csArmLong : MonoBehaviour {
	
	Rect touchArea;
	Rect catchArea;
	Vector2 curPos;
	Vector2 startPos;
	Vector2 lastPos;
	
	// Use this for initialization
	void Start () {
		Global.LoadData();
		touchArea = new Rect(0f, Screen.height * 0.42f, Screen.width * 0.1f, Screen.height * 0.28f);
		catchArea = new Rect(0f, Screen.height * 0.51f, Screen.width * 0.1f, Screen.height * 0.1f);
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
						// A free control is claimed only from the catch band, so a finger sliding
						// in from elsewhere in the strip does nothing.
						if(Global.ArmLongId == -1) {
							if(catchArea.Contains(curPos)) {
								Global.ArmLongId = Global.Reg_ArmLongId(touch.fingerId);
							}
						}
						if(Global.ArmLongId != -1)
							if(Global.ArmLongId == touch.fingerId)
								ProcessArmLong();
					}
					
					// Release is checked outside the strip test too, so dragging off the edge and
					// then lifting still clears the claim.
					if(touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended) {
						if(Global.ArmLongId == touch.fingerId) {
							Global.ArmLongId = -1;
							Global.gStepArmLong = 0f;
						}
					}
				}
			}
		}else {
			if(Input.GetMouseButton(0)) {
				curPos = ScreenToGUIPoint(Input.mousePosition);
				
				if(touchArea.Contains(curPos)) {
					ProcessArmLong();
				}
			}else if(Input.GetKey(KeyCode.Space)) {
				Global.gStepArmLong = -0.5f;
			}else if(Input.GetKey(KeyCode.RightAlt)) {
				Global.gStepArmLong = 0.5f;
			}else {
				Global.gStepArmLong = 0f;
			}
		}
	}
	
	void ProcessArmLong() {
		// Maps the strip to -1..1 with downward positive. At screen height 1000 the strip spans y
		// 420 to 700, so y 630 gives (630 - 560) / 140 = 0.5.
		Global.gStepArmLong = (curPos.y - touchArea.center.y) / (touchArea.height / 2);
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
