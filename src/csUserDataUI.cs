/*
 * Runs the in-play HUD. Start loads saved data and resets the level clock. Each frame, the coin
 * label counts toward the true total by at most 10, experience and elapsed time are shown, and on
 * levels above 0 a blinking warning with remaining seconds appears while
 * Global.waitingActiveGameObject is set.
 */
using UnityEngine;

public class csUserDataUI : MonoBehaviour {
	public UILabel lblCoin;
	public UILabel lblExp;
	public UILabel lblTime;
	public UILabel lblWaitingTime;
	public UILabel lblWaitingText;
	private int prevCoin;
	// Use this for initialization
	void Start () {
		Global.LoadData();
		Global.LevelTime = 0.0f;
		prevCoin = Global.UserData.Coin;
	}
	
	// Update is called once per frame
	void Update () {
		if(Global.GameState == ConstValue.gsFinished) {
			return;
		}
		
		// The displayed coin count moves toward the real total by 10 per frame without
		// overshooting; for example, from 100 to a real 75 it shows 90, 80, then 75.
		if(prevCoin != Global.UserData.Coin) {
			if(prevCoin > Global.UserData.Coin) {
				prevCoin -= 10;
				if(prevCoin < Global.UserData.Coin) {
					prevCoin = Global.UserData.Coin;
				}
			}
			else {
				prevCoin += 10;
				if(prevCoin > Global.UserData.Coin) {
					prevCoin = Global.UserData.Coin;
				}
			}
		}
		lblCoin.text = prevCoin.ToString();
		lblExp.text = Global.UserData.Exp.ToString();
		
		int nTotal = (int) Global.LevelTime;
		lblTime.text = (nTotal/60).ToString() + ":" + (nTotal%60).ToString("00");
		
		if(Global.gPlayingLevel > 0) {
			if(Global.waitingActiveGameObject != null) {
				// Alpha drops 0.01 per frame and jumps back to 1 at zero, which makes the warning
				// blink.
				lblWaitingText.alpha -= 0.01f;
				if(lblWaitingText.alpha <= 0) {
					lblWaitingText.alpha = 1.0f;
				}
				lblWaitingText.text = "Hurry up! Please escape constructing space!\nIf not, Your building will be destroyed!";
				// Remaining seconds are truncated toward zero by the int cast.
				lblWaitingTime.text = ((int)(Global.MaxActiveTime - Global.activeTime)).ToString();
			}
			else {
				lblWaitingText.text = string.Empty;
				lblWaitingTime.text = string.Empty;
			}
		}
		else {
				lblWaitingText.text = string.Empty;
				lblWaitingTime.text = string.Empty;
		}
		
	}
}
