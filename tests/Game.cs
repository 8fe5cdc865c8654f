using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Puts Unity's and the game's static state back as a fresh start leaves it, with the save in a new
// temporary folder.
public static class Game {
	public static string Fresh() {
		Application.LoadLevel("");
		Host.scene = "";
		string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(dir);
		Application.dataPath = dir + "/Data";
		Application.platform = RuntimePlatform.LinuxPlayer;
		Application.quitRequested = false;
		Application.openedURL = null;
		Input.touches.Clear();
		Input.keys.Clear();
		Input.mouseHeld = Input.mouseDown = false;
		Global.SaveLoad = null;
		Global.UserData = null;
		Global.GameState = ConstValue.gsFinished;
		Global.gFinishedReason = ConstValue.rsAccomplished;
		Global.gfTrainMode = Global.gGamePaused = Global.fSoundOff = Global.fSearchState = false;
		Global.fCrateAttatched = Global.fDeattatching = Global.fBuildingDestroyed = Global.fCraneDestroyed = false;
		Global.tAttatchedCrate = null;
		Global.waitingActiveGameObject = null;
		Global.activeTime = 0;
		Global.fIsForward = true;
		Global.Motor = Global.Brake = Global.gRotArmAngle = Global.gStepArmLong = Global.gRotBodyAngle = Global.gStepRope = 0;
		Global.curWheelSteer = Global.curHandleSteer = 0;
		Global.ResetTouch();
		Global.gCrateList.Clear();
		Global.TargetBuilding.Clear();
		Global.ConstructedList.Clear();
		Global.CompleteCrateCount = 0;
		Global.gGetCoins = Global.gLostCoins = Global.gBonusCoins = Global.gGetExps = 0;
		PlayGameServices.signedIn = PlayGameServices.offline = false;
		PlayGameServices.scores.Clear();
		GLeaderboard.fProcessing = GLeaderboard.fProcessSuccess = false;
		GLeaderboard.nextAction = GLeaderboard.NEXTACTION_NONE;
		return dir;
	}

	// A level started as the briefing's Ready starts it, with enough coins to play.
	public static void Level(int level, bool train = false) {
		Fresh();
		Global.LoadData();
		Global.UserData.Coin = 100000;
		Global.SaveData();
		Global.gPlayingLevel = level;
		Global.gfTrainMode = train;
		Host.Load("GameLevel");
		Host.Frame();
	}

	public static GameObject Crate(string tag) {
		foreach(GameObject c in Global.gCrateList) if(c.tag == tag) return c;
		return null;
	}

	// A crate of each kind set gently on the target of its kind.
	public static void FillTargets() {
		GameObject[] targets = { Global.TargetCratePos1, Global.TargetCratePos2, Global.TargetCratePos3 };
		for(int k = 0; k < 3; k++) {
			GameObject crate = Crate("CRATE" + (k + 1));
			crate.GetComponent<csCrate>().DropingH = 0;
			Host.Contact(crate, targets[k]);
		}
	}

	public static string Text(string label) { return GameObject.Find(label).GetComponent<UILabel>().text; }

	// The scene's first active object with that tag.
	public static GameObject Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag)[0]; }
}
