/*
 * Drives Global.gRotArmAngle from a strip along the right screen edge, the same way the left-edge
 * strips work. A touch claims the control only by landing in the catch band, and from then on only
 * that fingerId updates the angle. When that touch ends or is cancelled, the id goes back to -1
 * and the angle to 0. On other platforms a mouse press in the strip or the Up and Down arrows set
 * it.
 */
using UnityEngine;

public class csArmRot : MonoBehaviour {
	
	Rect touchArea;
	Rect catchArea;
	Vector2 curPos;
	Vector2 startPos;
	Vector2 lastPos;
	
	// Use this for initialization
	void Start () {
		Global.LoadData();
		// The strip covers the rightmost tenth of the width and 42% to 70% of the height, measured
		// from the top. The catch band is its middle part, from 51% to 61%.
		touchArea = new Rect(Screen.width * 0.9f, Screen.height * 0.42f, Screen.width * 0.1f, Screen.height * 0.28f);
		catchArea = new Rect(Screen.width * 0.9f, Screen.height * 0.51f, Screen.width * 0.1f, Screen.height * 0.1f);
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
						if(Global.ArmRotId == -1) {
							if(catchArea.Contains(curPos)) {
								Global.ArmRotId = Global.Reg_ArmRotId(touch.fingerId);
							}
						}
						if(Global.ArmRotId != -1)
							if(Global.ArmRotId == touch.fingerId)
								ProcessArmRot();
					}
					
					if(touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended) {
						if(Global.ArmRotId == touch.fingerId) {
							Global.ArmRotId = -1;
							Global.gRotArmAngle = 0f;
						}
					}
				}
			}
		}else {
			if(Input.GetMouseButton(0)) {
				curPos = ScreenToGUIPoint(Input.mousePosition);
				
				if(touchArea.Contains(curPos)) {
					ProcessArmRot();
				}
			}else if(Input.GetKey(KeyCode.UpArrow)) {
				Global.gRotArmAngle = -0.5f;
			}else if(Input.GetKey(KeyCode.DownArrow)) {
				Global.gRotArmAngle = 0.5f;
			}else {
				Global.gRotArmAngle = 0f;
			}
		}
	}
	
	void ProcessArmRot() {
		// This is the offset from the strip centre divided by half the strip height, so the top
		// edge gives -1 and the bottom edge gives 1.
		Global.gRotArmAngle = (curPos.y - touchArea.center.y) / (touchArea.height / 2);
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
