using UnityEngine;
using Xunit;

public class FinishTests {

	[Fact]
	public void FinishingTheBuildingPaysTheBonusAndEndsTheLevel() {
		Game.Level(1);
		// The coin label trails the total: one frame after a 25-coin drop it shows 10 less, and
		// three frames later the full 25.
		int coins = Global.UserData.Coin;
		Global.UserData.Coin -= 25;
		Host.Frame();
		Assert.Equal((coins - 10).ToString(), Game.Text("lblCoin"));
		Host.Frames(3);
		Assert.Equal((coins - 25).ToString(), Game.Text("lblCoin"));
		Global.UserData.Coin = coins;
		// About a minute of play reads 1:00 on the time label.
		Host.Frames(3000);
		Assert.Equal("1:00", Game.Text("lblTime"));

		// Filling every target adds 1000 for the crates, a 2000 bonus and 1 exp.
		Game.FillTargets();
		Assert.Equal(2000, Global.gBonusCoins);
		Assert.Equal(1, Global.gGetExps);
		Assert.Equal(coins + 1000 + 2000, Global.UserData.Coin);
		// The next frame ends the level as accomplished. After that the clock stops, the built
		// piece shows, and the crane is held with the arm at 280 and the rope at 0.5.
		Host.Frame();
		Assert.Equal(ConstValue.gsFinished, Global.GameState);
		Assert.Equal(ConstValue.rsAccomplished, Global.gFinishedReason);
		float time = Global.LevelTime;
		Host.Frames(5);
		Assert.Equal(time, Global.LevelTime);
		Assert.True(((GameObject)Global.ConstructedList[0]).activeSelf);
		csCraneSuccess success = Host.Find<csCraneSuccess>();
		Assert.NotNull(success.GetComponent<FixedJoint>());
		Assert.Equal(280f, success.ArmBody.localEulerAngles.x, 3);
		Assert.Equal(0.5f, Play.Rope().RopePivot.localScale.y);
		Global.UserData = null;
		Global.LoadData();
		Assert.Equal(coins + 3000, Global.UserData.Coin);
		Assert.Equal(1, Global.UserData.Exp);
	}

	[Fact]
	public void ClockStopsWhilePausedAndAReleaseOpensAThreeSecondWindow() {
		Game.Level(1);
		Host.Frames(50);
		// Fifty frames after the start read 1.02 s, and fifty paused frames add nothing.
		Assert.Equal(1.02f, Global.LevelTime, 3);
		GameObject ui = GameObject.Find("ControllerUI");
		Host.Press(ui, "btnPauseClick");
		Host.Frames(50);
		Assert.Equal(1.02f, Global.LevelTime, 3);
		// Clearing the pause and raising eDeattatch opens the detach window: it is still open 141
		// frames in and closed 161 frames in, which brackets three seconds.
		Global.eDeattatch = true;
		Global.gGamePaused = false;
		Host.Frame();
		Assert.True(Global.fDeattatching);
		Host.Frames(140);
		Assert.True(Global.fDeattatching);
		Host.Frames(20);
		Assert.False(Global.fDeattatching);
	}

	[Fact]
	public void ResultsShowTheLabelsAndGameCenterSubmitsCoinsExpThenTime() {
		Game.Level(1);
		Host.Frames(100);
		Game.FillTargets();
		Host.Frame();
		csResultUI r = Host.Find<csResultUI>();
		// The result screen turns the play cameras off and its own camera on; the labels show
		// crate coins, losses, exp, the 0:02 play time, the bonus and the totals.
		Assert.All(r.cams, c => Assert.False(c.enabled));
		Assert.True(r.visualcamera.enabled);
		Assert.Equal("Accomplished!", Game.Text("lblReason"));
		Assert.Equal(Color.white.r, r.lblReason.color.r);
		Assert.Equal(new[] { "X 1000", "X 0", "X 1", "0:02", "X 2000", "X " + Global.UserData.Coin, "X 1" },
			new[] { Game.Text("lblGetCoins"), Game.Text("lblLostCoins"), Game.Text("lblGetExps"), r.lblTime.text, Game.Text("lblBonusCoins"), Game.Text("lblAllCoins"), Game.Text("lblAllExps") });
		Assert.True(r.btnExit.isEnabled);
		Assert.True(r.btnGameCenter.isEnabled);

		// Messages are cleared so only this press's submitScore lines are compared: coins go to
		// M1, exp to M2, then the time in seconds to leaderboard 1.
		Debug.messages.Clear();
		Assert.Equal(0f, r.lblGameCenterResult.alpha);
		Host.Press(r.gameObject, "btnGameCenterClick");
		Assert.InRange(r.lblGameCenterResult.alpha, 0.98f, 1f);
		Assert.Equal(new[] { "submitScore YOUR_LEADERBOARD_ID_M1 " + Global.UserData.Coin, "submitScore YOUR_LEADERBOARD_ID_M2 1", "submitScore YOUR_LEADERBOARD_ID_1 2" },
			Debug.messages.FindAll(s => s.StartsWith("submitScore")));
		Assert.Equal("Submit Success!", Game.Text("lblGameCenterResult"));
		// The result label fades from full to about half over 50 frames.
		Host.Frames(50);
		Assert.InRange(r.lblGameCenterResult.alpha, 0.48f, 0.5f);
		Host.Press(r.gameObject, "btnExitClick");
		Assert.Equal("MainMenu", Host.scene);
	}

	[Fact]
	public void ALostLevelShowsItsReasonInBlueAndSubmitsTheSlowestTime() {
		Game.Level(1);
		Global.UserData.Coin = 500;
		// Driving the crane into a building wall loses the level, and the reason shows in blue
		// with no red.
		Host.Contact(Host.Find<csCraneMove>().gameObject, Game.Tagged("BUILDWALL"));
		Host.Frames(2);
		csResultUI r = Host.Find<csResultUI>();
		Assert.Equal("Building Destroyed!", Game.Text("lblReason"));
		Assert.Equal(Color.blue.b, r.lblReason.color.b);
		Assert.Equal(0f, r.lblReason.color.r);
		Host.Press(r.gameObject, "btnGameCenterClick");
		// A lost level submits 100000 as its time.
		Assert.Equal(100000, PlayGameServices.scores["YOUR_LEADERBOARD_ID_1"]);

		PlayGameServices.offline = true;
		PlayGameServices.signedIn = false;
		Host.Press(r.gameObject, "btnGameCenterClick");
		Assert.Equal("Submit Failed!", Game.Text("lblGameCenterResult"));
	}

	[Fact]
	public void PausePinsTheCraneUntilContinueAndMainMenuSaves() {
		Game.Level(1);
		GameObject ui = GameObject.Find("ControllerUI");
		csControllerUI c = ui.GetComponent<csControllerUI>();
		Assert.True(c.btnPause.isEnabled);
		// Pausing requests one ad, shows the pause UI, disables the pause button and pins the
		// crane with a FixedJoint; Continue undoes each of these.
		int ads = AdManager.requests;
		Host.Press(ui, "btnPauseClick");
		Assert.True(Global.gGamePaused);
		Assert.True(c.goPauseUI.activeSelf);
		Assert.Equal(ads + 1, AdManager.requests);
		Assert.False(c.btnPause.isEnabled);
		GameObject crane = Host.Find<csCraneDestroy>().gameObject;
		Assert.NotNull(crane.GetComponent<FixedJoint>());
		GameObject pause = c.goPauseUI;
		// The sound button turns the sound off and swaps the sprite to soundfxoff.
		Host.Press(pause, "btnSoundClick");
		Assert.True(Global.fSoundOff);
		Assert.Equal("soundfxoff", pause.GetComponent<csPauseUI>().btnSndSprite.spriteName);
		Host.Press(pause, "btnContinueClick");
		Assert.False(Global.gGamePaused);
		Assert.False(pause.activeSelf);
		Assert.Null(crane.GetComponent<FixedJoint>());
		Assert.True(c.btnPause.isEnabled);

		// Main menu saves progress: the 777 coins set here are read back after the reload.
		Global.UserData.Coin = 777;
		Host.Press(pause, "btnMainMenuClick");
		Assert.Equal("MainMenu", Host.scene);
		Global.UserData = null;
		Global.LoadData();
		Assert.Equal(777, Global.UserData.Coin);
	}
}
