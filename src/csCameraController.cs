/*
 * Picks each frame which cameras render. A finished game enables the result camera and calls
 * AdManager.showAd once. Search state shows only the search camera. Otherwise the control UI
 * camera and one entry of cams are enabled, and a click in ChangeArea moves to the next entry.
 */
using UnityEngine;

public class csCameraController : MonoBehaviour {
	public Camera camBack;
	public Camera camControlUI;
	public Camera camSearch;
	public Camera camResult;
	public Camera camFinalView;
	Rect ChangeArea;
	public Camera[] cams;
	
	private int curCamNum;
	
	private bool adshow = false;
	
	// Use this for initialization
	void Start () {
		Global.LoadData();
		ChangeArea = new Rect(Screen.width * 0.1f, Screen.height * 0.13f, Screen.width * 0.1f, Screen.height * 0.15f);
	}
	
	// Update is called once per frame
	void Update () {
		if(Global.gGamePaused) return;
		if(Global.GameState == ConstValue.gsFinished) {
			camResult.enabled = true;
			if(!adshow) {
				AdManager.showAd();
				adshow = true;
			}
			return;
		}
		camResult.enabled = false;
		camFinalView.enabled = false;
		
		// Every view camera is switched off first, so that only cams[curCamNum] ends up enabled
		// below.
		for(int i=0;i<cams.Length;i++) {
			cams[i].enabled = false;
			camSearch.enabled = false;
		}
		
		if(Global.fSearchState) {
			camControlUI.enabled = false;
			camSearch.enabled = true;
			return;
		}else {
			camControlUI.enabled = true;
		}
		
		if(Input.GetMouseButtonDown(0)) {
			if(ChangeArea.Contains(ScreenToGUIPoint(Input.mousePosition))) {
				// The index wraps around: with three cameras, index 2 advances to 0. cams needs at
				// least one entry for this step and for the indexing below.
				curCamNum = (curCamNum + 1) % cams.Length;
			}
		}
		cams[curCamNum].enabled = true;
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
