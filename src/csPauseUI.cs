/*
 * Runs the pause panel. It keeps the sound button's sprite in step with Global.fSoundOff and
 * handles continue, main-menu and sound-toggle clicks.
 */
using UnityEngine;

public class csPauseUI : MonoBehaviour {
	public UISprite btnSndSprite;
	public GameObject goPauseUI;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Global.fSoundOff) {
			btnSndSprite.spriteName = "soundfxoff";
		}
		else {
			btnSndSprite.spriteName = "soundfxon";
		}
	}
	
	private void btnContinueClick() {
		Global.gGamePaused = false;
		goPauseUI.SetActive(false);
	}
	
	private void btnMainMenuClick() {
		// Data is saved before the scene change, so progress survives leaving mid-level.
		Global.SaveData();
		Application.LoadLevel("MainMenu");
	}
	
	private void btnSoundClick() {
		Global.fSoundOff = !Global.fSoundOff;
	}
}
