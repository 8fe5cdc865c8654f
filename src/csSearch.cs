/*
 * Holds Global.fSearchState true while a small button zone near the upper right is pressed, and
 * false once it is released. A touch claims the button through Global.FindViewId, and the mouse
 * uses id 0 as its claim.
 */
using UnityEngine;

public class csSearch : MonoBehaviour {

	Rect touchArea;
	Vector2 curPos;
	Vector2 startPos;
	Vector2 lastPos;
	private bool Inited;

	// Use this for initialization
	void Start () {
		Global.LoadData ();

		// The zone spans 80%-90% of the width and 13%-28% of the height, just left of the rope
		// strip.
		touchArea = new Rect (Screen.width*0.8f,Screen.height * 0.13f,Screen.width * 0.1f, Screen.height*0.15f);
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
						if(Global.FindViewId == -1)
							Global.FindViewId = Global.Reg_FindViewId(touch.fingerId);
						// Set every frame while the finger stays inside; leaving the zone without
						// lifting keeps the light on.
						if(Global.FindViewId == touch.fingerId)
							ProcessFind(true);
					}
					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
						if (touch.fingerId == Global.FindViewId) {
							Global.FindViewId = -1;
							ProcessFind(false);
						}
					}
				}
			}
		}
		else {
			// Unlike the touch path, holding the mouse button outside the zone turns the state off
			// at once.
			if (Input.GetMouseButton (0)) {
				curPos = ScreenToGUIPoint (Input.mousePosition);
				if (touchArea.Contains(curPos)) {
					if(Global.FindViewId == -1)
						Global.FindViewId = 0;
					else if(Global.FindViewId == 0)
						lastPos = curPos;
					
					ProcessFind(true);
				}
				else
					ProcessFind(false);
			}
			else if(Global.FindViewId == 0){
				Global.FindViewId = -1;
				ProcessFind(false);
			}
		}
	}

	private void ProcessFind(bool flag) {
		Global.fSearchState = flag;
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
