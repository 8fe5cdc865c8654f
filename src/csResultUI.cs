/*
 * Shows the end-of-level results and chains three leaderboard submissions. Until Global.GameState
 * reaches finished, it only disables its buttons. After that, each frame it activates any pending
 * object, switches from the play cameras to visualcamera and fills the labels from Global. The
 * submit button sends the coin score. On each later frame, once GLeaderboard stops processing, a
 * success moves on to experience and then to level time, while any failure shows "Submit Failed!"
 * and ends the chain.
 */
using UnityEngine;

public class csResultUI : MonoBehaviour {
	public UILabel lblReason;
	public UILabel lblGetCoins;
	public UILabel lblLostCoins;
	public UILabel lblGetExps;
	public UILabel lblTime;
	public UILabel lblBonusCoins;
	public UILabel lblAllCoins;
	public UILabel lblAllExps;
	public UIButton btnExit;
	public UIButton btnGameCenter;
	public Camera[] cams;
	public Camera visualcamera;
	bool fCoinSubmit = false;
	bool fExpSubmit = false;
	bool fTimeSubmit = false;
	public UILabel lblGameCenterResult;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Buttons are disabled every frame and re-enabled only once the game is finished.
		SetButtonDesable();
		if(Global.GameState != ConstValue.gsFinished) {
			return;
		}
		// The pending object is activated once and then cleared, so later frames skip this step.
		if(Global.waitingActiveGameObject != null) {
			Global.waitingActiveGameObject.SetActive(true);
			Global.waitingActiveGameObject = null;
		}
		SetButtonEnable();
		
		for(int i=0;i<cams.Length;i++) {
			cams[i].enabled = false;
		}
		visualcamera.enabled = true;
		
		lblReason.text = Global.gFinishedReason;
		// Any reason other than accomplished is shown in blue.
		if(Global.gFinishedReason != ConstValue.rsAccomplished) {
			lblReason.color = Color.blue;
		}

		lblGetCoins.text = "X " + Global.gGetCoins.ToString();
		lblLostCoins.text = "X " + Global.gLostCoins.ToString();
		lblGetExps.text = "X " + Global.gGetExps.ToString();
		int nTotal = (int) Global.LevelTime;
		// Seconds are zero-padded, so 65 seconds shows as "1:05".
		lblTime.text = (nTotal/60).ToString() + ":" + (nTotal%60).ToString("00");
		lblBonusCoins.text = "X " + Global.gBonusCoins.ToString();
		
		lblAllCoins.text = "X " + Global.UserData.Coin.ToString();
		lblAllExps.text = "X " + Global.UserData.Exp.ToString();
		
		// Each step waits until GLeaderboard reports that processing has finished before reading
		// fProcessSuccess, so the steps run one after another rather than in parallel.
		if(fCoinSubmit && !GLeaderboard.fProcessing) {
			fCoinSubmit = false;
			if(GLeaderboard.fProcessSuccess) {
				fExpSubmit = true;
				GLeaderboard.SubmitScore(ConstValue.GetLeaderboardID(-2), Global.UserData.Exp);
	
				submitLog += "coin success and exp start\n";
			}
			else {
				lblGameCenterResult.text = "Submit Failed!";
				lblGameCenterResult.alpha = 1.0f;
				submitLog += "exp failed\n";
				}
		}
		if(fExpSubmit && !GLeaderboard.fProcessing) {
			fExpSubmit = false;
			if(GLeaderboard.fProcessSuccess) {
				fTimeSubmit = true;
			// A level that was not accomplished still submits a value, using 100000 in place of
			// its time.
			float lvTime = 100000.0f;
			if(Global.gFinishedReason == ConstValue.rsAccomplished) {
				lvTime = Global.LevelTime;
			}
			GLeaderboard.SubmitScore(ConstValue.GetLeaderboardID(Global.gPlayingLevel), (int)lvTime);
				submitLog += "exp success and level start\n";
			}
			else {
				lblGameCenterResult.text = "Submit Failed!";
				lblGameCenterResult.alpha = 1.0f;
	
				submitLog += "exp failed\n";
				}
		}
		if(fTimeSubmit && !GLeaderboard.fProcessing) {
			fTimeSubmit = false;
			if(GLeaderboard.fProcessSuccess) {
				lblGameCenterResult.text = "Submit Success!";
				lblGameCenterResult.alpha = 1.0f;
	
				submitLog += "level success";
			}
			else {
				lblGameCenterResult.text = "Submit Failed!";
				lblGameCenterResult.alpha = 1.0f;
	
				submitLog += "level failed";
			}
		}
	}
	private void SetButtonEnable() {
		btnExit.isEnabled = true;
		btnGameCenter.isEnabled = true;
	}
	private void SetButtonDesable() {
		btnGameCenter.isEnabled = false;
		btnExit.isEnabled = false;
	}
	private void btnExitClick() {
		Application.LoadLevel("MainMenu");
	}
	
	/// <summary>
	/// Only the coin submission starts here; Update continues the chain from fCoinSubmit.
	/// </summary>
	private void btnGameCenterClick() {
		fCoinSubmit = true;
		GLeaderboard.SubmitScore(ConstValue.GetLeaderboardID(-1), Global.UserData.Coin);
		submitLog = "coin start\n";
	}
	string submitLog = string.Empty;
	void OnGUI() {
	}
}
