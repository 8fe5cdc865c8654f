using System;
using UnityEngine;

public class csSoundOff: MonoBehaviour {
	
	Rect touchArea;
	Vector2 curPos;
	Vector2 startPos;
	Vector2 lastPos;
	bool Inited;
	// Use this for initialization
	void Start () {
		// Mute zone at the top of the screen, 70-80% across.
		touchArea = new Rect(Screen.width * 0.7f, Screen.height * 0f, Screen.width * 0.1f, Screen.height * 0.15f);
	}
	
	// Update is called once per frame
	void Update () {
		// Only a press that starts in this frame toggles, so a held touch toggles once.
		if(Global.GameState == ConstValue.gsFinished) return;
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			int i = Input.touchCount;
			if(i == 0) {
				// No touches clears all finger ownership in Global.
				Global.ResetTouch();
			}else {
				for(int j=0;j<i;j++) {
					Touch touch = Input.GetTouch(j);
					curPos = ScreenToGUIPoint(touch.position);
					
					if(touchArea.Contains(curPos) && touch.phase == TouchPhase.Began) {
						// Each touch landing in the zone flips the setting, so two fingers cancel out.
						Global.fSoundOff = !Global.fSoundOff;
					}
				}
			}
		}else {
			if(Input.GetMouseButtonDown(0)) {
				curPos = ScreenToGUIPoint(Input.mousePosition);
				
				if(touchArea.Contains(curPos)) {
					Global.fSoundOff = !Global.fSoundOff;
				}
			}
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
