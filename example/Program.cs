// Plays the game from the main menu through one level to the results and back.
using System;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Finds an object by name and returns the text of its UILabel; no null check is made, so every
	/// name passed here must exist in the current scene with a label on it.
	/// </summary>
	static string Text(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }

	public static void Main() {
		Host.Load("MainMenu");
		Host.Frame();
		GameObject menu = GameObject.Find("MainMenu");
		Console.WriteLine("Main menu: coins " + Text("lblCoins") + ", exp " + Text("lblExp") + ", rate prompt shown " + (GameObject.Find("RatePrompt") != null));
		// Next and then previous are pressed, and the same labels are printed after each, so the
		// two lines show a step forward and a step back.
		Host.Press(menu, "btnNextClick");
		Console.WriteLine("Next: " + menu.GetComponent<csMainMenu>().spriteLevel.spriteName + ", needs " + Text("lblNeededCoins") + ", pays " + Text("lblGetableCoins") + ", exp " + Text("lblNewExp"));
		Host.Press(menu, "btnPrevClick");
		Console.WriteLine("Prev: " + menu.GetComponent<csMainMenu>().spriteLevel.spriteName + ", needs " + Text("lblNeededCoins") + ", pays " + Text("lblGetableCoins") + ", exp " + Text("lblNewExp"));
		Host.Press(menu, "btnStartClick");

		// Each scene change is followed by Host.Frame before the new scene's objects are looked
		// up.
		Host.Frame();
		Console.WriteLine("Briefing (" + Host.scene + "): block " + Text("lblCrateCost1") + ", glass " + Text("lblCrateCost2") + ", wood " + Text("lblCrateCost3"));
		Host.Press(GameObject.Find("Train"), "btnReadyClick");

		Host.Frame();
		Console.WriteLine("Level " + Global.gPlayingLevel + " (" + Host.scene + "): " + Global.gCrateList.Count + " crates, coins " + Global.UserData.Coin);
		Host.Hold(KeyCode.Home, 5);
		csCraneMove truck = Host.Find<csCraneMove>();
		Console.WriteLine("Home held: rear wheel torque " + truck.BL_Col.motorTorque + ", " + truck.BR_Col.motorTorque);
		Host.Frames(5);

		string[] kinds = { "CRATE1", "CRATE2", "CRATE3" };
		GameObject[] targets = { Global.TargetCratePos1, Global.TargetCratePos2, Global.TargetCratePos3 };
		// Kind k pairs crate tag CRATEk with pad TargetCratePosk, matching the tags Scenes gives
		// the crates and the TARGETk pads. Each pass ends with 160 frames, which is 3.2 s at the
		// stub's fixed 0.02 s deltaTime.
		for(int k = 0; k < 3; k++) {
			GameObject crate = null;
			// Takes the first crate in gCrateList with the wanted tag; if none has it, crate is
			// still null when it reaches Play.HookCrate.
			foreach(GameObject c in Global.gCrateList) if(c.tag == kinds[k]) { crate = c; break; }
			Play.HookCrate(crate);
			Console.WriteLine(crate.name + " hooked: " + Global.fCrateAttatched);
			Play.DropOn(crate, targets[k]);
			Console.WriteLine(crate.name + " released: " + !Global.fCrateAttatched + ", drop height " + crate.GetComponent<csCrate>().DropingH.ToString("F2"));
			Play.Land(crate, targets[k]);
			Console.WriteLine(crate.name + " landed on " + targets[k].tag + ": coins " + Global.UserData.Coin + " (+" + Global.gGetCoins + " this level)");
			// The hook takes no crate in the 3 s after a release.
			Host.Frames(160);
		}

		// Runs at most 1000 frames (20 s at 0.02 s each) and stops early once GameState is
		// gsFinished. One more frame follows, and the result labels are then read whether or not
		// the state finished.
		for(int i = 0; i < 1000 && Global.GameState != ConstValue.gsFinished; i++) Host.Frame();
		Host.Frame();
		Console.WriteLine("Result: " + Text("lblReason") + " coins " + Text("lblGetCoins") + ", lost " + Text("lblLostCoins") + ", exp " + Text("lblGetExps") + ", time " + Text("lblTime") + ", bonus " + Text("lblBonusCoins") + ", total coins " + Text("lblAllCoins") + ", total exp " + Text("lblAllExps"));
		GameObject result = GameObject.Find("ResultUI");
		Host.Press(result, "btnGameCenterClick");
		Console.WriteLine("Game Center: " + Text("lblGameCenterResult"));
		Host.Press(result, "btnExitClick");
		Host.Frame();
		Console.WriteLine("Back in " + Host.scene + ": saved coins " + Global.UserData.Coin + ", exp " + Global.UserData.Exp);
	}
}
