/*
 * Drives the main menu and the briefing scene through the test host by loading a scene, running a
 * frame so its components start, and then firing button handlers by message name. Checks are made
 * on labels, sprites, the next scene and the saved profile. All state lives in Global's static
 * fields, so every test begins with Game.Fresh. Persistence is checked by setting Global.UserData
 * to null and reading the profile back with LoadData.
 */
using UnityEngine;
using Xunit;

public class MenuTests {
	/// <summary>
	/// Each call loads the scene anew and runs one frame so its components initialize, which lets a
	/// test see what a new visit to the menu would show.
	/// </summary>
	static GameObject Menu() {
		Host.Load("MainMenu");
		Host.Frame();
		return GameObject.Find("MainMenu");
	}
	/// <summary>
	/// Finds the prompt on a newly loaded menu, so its active flag tells whether a new visit would
	/// still ask.
	/// </summary>
	static GameObject Rate() { return Menu().transform.FindChild("RatePrompt").gameObject; }

	[Fact]
	public void MainMenuShowsTheLevelAndItsNeedAndLoadsTheBriefing() {
		Game.Fresh();
		GameObject menu = Menu();
		csMainMenu m = menu.GetComponent<csMainMenu>();
		Assert.Equal("X 500", Game.Text("lblCoins"));
		Assert.Equal("X 0", Game.Text("lblExp"));
		// Reading the profile back gives 500, so opening the menu already saved the coins it
		// shows.
		Global.UserData = null;
		Global.LoadData();
		Assert.Equal(500, Global.UserData.Coin);

		// Level 2 needs 2000 coins, and with 500 the start button stays disabled and the lock
		// sprite shows.
		Host.Press(menu, "btnNextClick");
		Assert.Equal("Level2", m.spriteLevel.spriteName);
		Assert.Equal(new[] { "2000", "X 0 ~ 6000", "4" }, new[] { Game.Text("lblNeededCoins"), Game.Text("lblGetableCoins"), Game.Text("lblNewExp") });
		Assert.False(m.btnStart.isEnabled);
		Assert.True(m.spriteLocked.activeSelf);

		// The second press finds level 1 still selected rather than level 10, so going back stops
		// at 1 instead of wrapping.
		Host.Press(menu, "btnPrevClick");
		Host.Press(menu, "btnPrevClick");
		Assert.Equal("Level1", m.spriteLevel.spriteName);
		Assert.True(m.btnStart.isEnabled);
		Assert.True(m.btnTrain.isEnabled);
		Host.Press(menu, "btnStartClick");
		Assert.Equal("Train1", Host.scene);
		Assert.False(Global.gfTrainMode);
		Assert.Equal(1, Global.gPlayingLevel);
	}

	[Fact]
	public void LevelStaysInOneToTenAndTrainIsUsedOncePerLevel() {
		Game.Fresh();
		GameObject menu = Menu();
		csMainMenu m = menu.GetComponent<csMainMenu>();
		// Twelve presses from level 1 stop at 10, and one frame then refreshes the display.
		for(int i = 0; i < 12; i++) menu.SendMessage("btnNextClick");
		Host.Frame();
		Assert.Equal(10, m.selectedLevel);
		Assert.Equal("Level10", m.spriteLevel.spriteName);
		Host.Press(menu, "btnTrainClick");
		Assert.Equal("Train1", Host.scene);
		Assert.True(Global.gfTrainMode);
		Assert.Equal(10, Global.gPlayingLevel);
		// The profile is cleared so the new menu reads it back from storage, and its disabled
		// train button shows the training use was saved for level 10.
		Global.UserData = null;
		menu = Menu();
		menu.GetComponent<csMainMenu>().selectedLevel = 10;
		Host.Frame();
		Assert.False(menu.GetComponent<csMainMenu>().btnTrain.isEnabled);
	}

	[Fact]
	public void MenuButtonsToggleSoundQuitLoadScenesAndShowLeaderboards() {
		Game.Fresh();
		GameObject menu = Menu();
		csMainMenu m = menu.GetComponent<csMainMenu>();
		Assert.True(m.SndMain.isPlaying);
		Host.Press(menu, "btnSoundClick");
		Assert.True(Global.fSoundOff);
		Assert.False(m.SndMain.isPlaying);
		Assert.Equal("soundfxoff", m.spriteSound.spriteName);
		Host.Press(menu, "btnSoundClick");
		Assert.Equal("soundfxon", m.spriteSound.spriteName);

		int ads = AdManager.requests;
		Host.Press(menu, "btnMoreGamesClick");
		Assert.Equal(ads + 1, AdManager.requests);

		Debug.messages.Clear();
		Host.Press(menu, "btnGameCenterClick");
		Assert.True(PlayGameServices.isSignedIn());
		Assert.Contains(Debug.messages, s => s.StartsWith("showLeaderboards"));
		Assert.True(GLeaderboard.fProcessSuccess);

		// The coins are changed just before exit and read back afterwards, so exiting saves the
		// profile before quitting.
		Global.UserData.Coin = 4321;
		Host.Press(menu, "btnExitClick");
		Assert.True(Application.quitRequested);
		Global.UserData = null;
		Global.LoadData();
		Assert.Equal(4321, Global.UserData.Coin);

		// Each press leaves the scene, so every button gets a newly loaded menu.
		Host.Press(Menu(), "btnShopClick");
		Assert.Equal("Shop", Application.loadedLevelName);
		Host.Press(Menu(), "btnCheckClick");
		Assert.Equal("RecoverOldData", Application.loadedLevelName);
	}

	[Fact]
	public void RatePromptShowsUntilAnswered() {
		Game.Fresh();
		GameObject rate = Rate();
		Assert.True(rate.activeSelf);
		// Later hides the prompt and records nothing (Reserve1 stays 0), so the next visit asks
		// again, while rating opens a play.google.com address and stops the prompt from returning.
		Host.Press(rate, "btnLateClick");
		Assert.False(rate.activeSelf);
		Assert.Equal(0, Global.UserData.Reserve1);
		rate = Rate();
		Assert.True(rate.activeSelf);
		Host.Press(rate, "btnRateGoClick");
		Assert.False(rate.activeSelf);
		Assert.Contains("play.google.com", Application.openedURL);
		Assert.False(Rate().activeSelf);

		Game.Fresh();
		rate = Rate();
		// Declining is stored as Reserve1 = 1 in the saved profile.
		Host.Press(rate, "btnDontClick");
		Global.UserData = null;
		Global.LoadData();
		Assert.Equal(1, Global.UserData.Reserve1);
	}

	[Fact]
	public void BriefingShowsPricesAtTheLevelAndReadyLoadsTheLevel() {
		Game.Fresh();
		Global.gPlayingLevel = 3;
		Host.Load("Train1");
		Host.Frame();
		// At level 3 the briefing shows the same 300, 900 and 1800 that GetCrateCoin returns for
		// that level.
		Assert.Equal(new[] { "X 300", "X 900", "X 1800" }, new[] { Game.Text("lblCrateCost1"), Game.Text("lblCrateCost2"), Game.Text("lblCrateCost3") });
		Host.Press(GameObject.Find("Train"), "btnReadyClick");
		Assert.Equal("GameLevel", Host.scene);
	}
}
