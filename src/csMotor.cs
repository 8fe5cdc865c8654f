/*
 * Reads a throttle zone in the bottom-right corner and writes Global.Motor, also clearing
 * Global.Brake while the throttle is touched. On touch devices, one finger is claimed through
 * Global.MotorId, and releasing it zeroes the motor. With a mouse, holding the button outside the
 * zone keeps the last value, and the Home key gives full throttle while the button is up.
 */
using UnityEngine;

public class csMotor : MonoBehaviour {

	Rect touchArea;
	Vector2 curPos;
	Vector2 startPos;
	Vector2 lastPos;


	// Use this for initialization
	void Start () {
		touchArea = new Rect (Screen.width * 0.85f,Screen.height * 0.8f,Screen.width * 0.15f, Screen.height * 0.2f);
	}
	
	void Update () {
		if (Global.gGamePaused) return;
		if (Global.GameState == ConstValue.gsFinished) return;

		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			int nPressCount = Input.touchCount;
			if (nPressCount == 0)
				Global.ResetTouch();
			else {
				for (int i=0; i<nPressCount; i++) {
					Touch touch = Input.GetTouch (i);
					curPos = ScreenToGUIPoint (touch.position);
					if (touchArea.Contains (curPos)) {
						if (Global.MotorId == -1)
							Global.MotorId = Global.Reg_MotorId (touch.fingerId);
						if (Global.MotorId != -1 && Global.MotorId == touch.fingerId)
							ProcessMotor ();
					}
					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
						if (Global.MotorId == touch.fingerId) {
							Global.MotorId = -1;
							Global.Motor = 0;
						}
					}
				}
			}
		}
		else {
			if (Input.GetMouseButton (0)) {
				curPos = ScreenToGUIPoint (Input.mousePosition);
				if (touchArea.Contains (curPos))
					ProcessMotor ();
			} else if (Input.GetKey (KeyCode.Home))
				Global.Motor = 1.0f;
			else
				Global.Motor = 0;
			
		}
	}

	private void ProcessMotor() {
		if ((curPos.y < touchArea.y + touchArea.height)) {
			// Throttle grows toward the bottom of the zone and reaches 1.0 at 70% of its height.
			// For example, with a zone from y 800 to 1000, y 940 gives 140/140 = 1.0 and y 990
			// gives about 1.36.
			Global.Motor = (curPos.y - touchArea.y) / (touchArea.height * 0.7f);
			Global.Brake = 0;
		}
	}


	Vector2 ScreenToGUIPoint(Vector2 input){
		return new Vector2(input.x, Interpolate (input.y, Screen.height, 0, 0, Screen.height));
	}

	float Interpolate(float xVar,float xMin,float xMax,float yMin,float yMax)
	{
		return ((xVar - xMin) / (xMax-xMin)) * (yMax-yMin) + yMin;
	}

	void OnGUI()
	{
	}
}
