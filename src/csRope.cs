/*
 * Maps a vertical strip at the right edge to the rope speed Global.gStepRope, from -1 at the top
 * of the strip to +1 at the bottom. A touch must first land in a narrower catch band to claim the
 * rope through Global.RopeId; after that it can slide over the whole strip, and releasing it stops
 * the rope. The mouse needs no catch band, and the Q and E keys give fixed half speeds.
 */
using UnityEngine;

public class csRope : MonoBehaviour {

	Rect touchArea;
	Rect catchArea;
	Vector2 curPos;
	Vector2 startPos;
	Vector2 lastPos;

	// Use this for initialization
	void Start () {
		Global.LoadData ();
		// The strip covers 13%-41% of the height, and the catch band (22%-32%) sits in the middle
		// of it.
		touchArea = new Rect (Screen.width * 0.9f, Screen.height*0.13f, Screen.width * 0.1f, Screen.height * 0.28f);
		catchArea = new Rect (Screen.width * 0.9f, Screen.height*0.22f, Screen.width * 0.1f, Screen.height * 0.1f);
		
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
						// Only an unclaimed rope can be grabbed, and only from inside the catch
						// band; a finger that first lands elsewhere in the strip does nothing.
						if (Global.RopeId == -1 && catchArea.Contains(curPos))
							Global.RopeId = Global.Reg_RopeId (touch.fingerId);
						if (Global.RopeId != -1 && Global.RopeId == touch.fingerId)
							ProcessRope ();
					}
					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
						if (Global.RopeId == touch.fingerId) {
							Global.RopeId = -1;
							Global.gStepRope = 0;
						}
					}
				}
			}
		}
		else {
			if (Input.GetMouseButton (0)) {
				curPos = ScreenToGUIPoint (Input.mousePosition);
				if (touchArea.Contains (curPos))
					ProcessRope ();
			}
			else if (Input.GetKey (KeyCode.Q))
				Global.gStepRope = 0.5f;
			else if (Input.GetKey (KeyCode.E))
				Global.gStepRope = -0.5f;
			else
				Global.gStepRope = 0;
			
		}
	}

	private void ProcessRope()
	{
		// For example, with screen height 1000, the strip center is at 270 and its half-height is
		// 140, so y 340 gives 0.5 and y 130 gives -1.
		Global.gStepRope = (curPos.y - touchArea.center.y)/(touchArea.height/2);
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
