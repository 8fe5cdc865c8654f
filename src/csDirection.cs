/*
 * Lets the player choose forward or reverse by swiping in a small zone near the bottom of the
 * screen. One touch, or the mouse tracked as id 0, is claimed through Global.DirectionId. Its
 * first and last positions inside the zone are kept, and when it lifts, the vertical movement sets
 * Global.fIsForward.
 */
using UnityEngine;

public class csDirection : MonoBehaviour {

	Rect touchArea;
	Vector2 curPos;
	Vector2 startPos;
	Vector2 lastPos;
	private bool Inited;

	// Use this for initialization
	void Start () {
		// The zone spans 30%-40% of the width and the bottom 20% of the height, in GUI coordinates
		// where y grows downward.
		touchArea = new Rect (Screen.width * 0.3f,Screen.height * 0.8f,Screen.width * 0.1f, Screen.height * 0.2f);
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
					if (touchArea.Contains(curPos)) {
						if (Global.DirectionId == -1) {
							Global.DirectionId = Global.Reg_DirectionId(touch.fingerId);
							startPos = curPos;
							lastPos = curPos;
						}
						else if (Global.DirectionId == touch.fingerId)
							lastPos = curPos;
					}
					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
						if (touch.fingerId == Global.DirectionId) {
							Global.DirectionId = -1;
							ProcessDirection();
						}
					}
				}
			}

		} else {
			if (Input.GetMouseButton (0)) {
				curPos = ScreenToGUIPoint (Input.mousePosition);
				if (touchArea.Contains(curPos)) {
					if (Global.DirectionId == -1) {
						Global.DirectionId = 0;
						startPos = curPos;
						lastPos = curPos;
					}
					else if (Global.DirectionId == 0)
						lastPos = curPos;
				}
			}
			else if (Global.DirectionId == 0) {
				Global.DirectionId = -1;
				ProcessDirection();
			}
		}
	}

	private void ProcessDirection() {
		// Smaller y is higher on screen, so an upward swipe selects forward and a downward one
		// selects reverse. No vertical movement leaves the direction as it was.
		if (lastPos.y < startPos.y)
			Global.fIsForward = true;
		else if (lastPos.y > startPos.y)
			Global.fIsForward = false;
	}

	Vector2 ScreenToGUIPoint(Vector2 input){
		// Interpolate(y, H, 0, 0, H) reduces to H - y, which flips Unity's bottom-up screen y;
		// with H = 800, y = 100 becomes 700.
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
