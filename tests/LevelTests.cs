/*
 * Checks level setup and the crate rules: where crates, targets, building pieces and the crane
 * start, what a crate pays when set on its target, what it costs when it breaks, how rubbish and
 * building walls count, and when a level ends. Drop stands for a released crate landing: it sets
 * the crate's DropingH and then reports a contact with the given object. The expected numbers
 * depend on the level, 1 or 2, and on train mode, the second argument to Game.Level.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests {
	/// <summary>
	/// These are the three target markers; a slot becomes null once its crate is set.
	/// </summary>
	static GameObject[] Targets() { return new[] { Global.TargetCratePos1, Global.TargetCratePos2, Global.TargetCratePos3 }; }

	static void Drop(string kind, GameObject on, float height) {
		GameObject crate = Game.Crate(kind);
		crate.GetComponent<csCrate>().DropingH = height;
		Host.Contact(crate, on);
	}

	[Fact]
	public void LevelSetUpPlacesCratesTargetsBuildingAndCrane() {
		// Level 2 with ads puts the ad crane set at the origin and 12 crates with IDs 0 to 11 in
		// distinct places, four of each kind, with the first three one of each kind.
		Game.Level(2);
		Assert.NotNull(GameObject.Find("BaseFloor"));
		Assert.Equal(Vector3.zero, GameObject.Find("AdCraneSet").transform.position);
		Assert.Equal(ConstValue.gsPlaying, Global.GameState);
		Assert.Null(GameObject.Find("Level1"));
		Assert.NotNull(GameObject.Find("Level2"));
		Assert.Equal(12, Global.gCrateList.Count);
		GameObject[] crates = Global.gCrateList.Cast<GameObject>().ToArray();
		Assert.Equal(Enumerable.Range(0, 12), crates.Select(c => c.GetComponent<csCrate>().ID));
		Assert.Equal(new[] { "CRATE1", "CRATE2", "CRATE3" }, crates.Take(3).Select(c => c.tag));
		Assert.Equal(12, crates.Select(c => c.transform.position).Distinct().Count());
		Assert.Equal(new[] { 4, 4, 4 }, new[] { Global.RemainCrateCount1, Global.RemainCrateCount2, Global.RemainCrateCount3 });
		// Two building pieces wait to be raised, the roof first, hidden at height 2, and the three
		// targets lie on distinct TARGETPOS markers.
		Assert.Equal(2, Global.TargetBuilding.Count);
		GameObject roof = (GameObject)Global.TargetBuilding[0];
		Assert.Equal(2f, roof.transform.position.y);
		Assert.False(roof.activeSelf);
		Vector3[] markers = GameObject.FindGameObjectsWithTag("TARGETPOS").Select(g => g.transform.position).ToArray();
		Assert.Equal(3, Targets().Select(t => t.transform.position).Distinct().Count(p => markers.Contains(p)));
		Assert.Equal(-12f, GameObject.Find("Rock").transform.position.y);

		// With NoAds saved, level 1 puts the plain CraneSet at (20, 0, 0) and has no ad crane set.
		Game.Fresh();
		Global.LoadData();
		Global.UserData.NoAds = 1;
		Global.SaveData();
		Global.gPlayingLevel = 1;
		Host.Load("GameLevel");
		Host.Frame();
		Assert.Equal(new Vector3(20, 0, 0), GameObject.Find("CraneSet").transform.position);
		Assert.Null(GameObject.Find("AdCraneSet"));

		// Left by Pause -> Main menu 3.2 s into a building wait with a crate hooked: the next
		// level's hook takes a crate and its first wait runs the full 10 s.
		Game.Level(2);
		Game.FillTargets();
		Host.Frames(160);
		Play.HookCrate(Game.Crate("CRATE1"));
		Assert.True(Global.fCrateAttatched);
		Host.Press(GameObject.Find("ControllerUI"), "btnPauseClick");
		Host.Press(GameObject.Find("PauseUI"), "btnMainMenuClick");
		Host.Frame();
		Host.Press(GameObject.Find("MainMenu"), "btnNextClick");
		Host.Press(GameObject.Find("MainMenu"), "btnStartClick");
		Host.Frame();
		Host.Press(GameObject.Find("Train"), "btnReadyClick");
		Host.Frame();
		// The new level starts with nothing hooked.
		Assert.Null(Global.tAttatchedCrate);
		GameObject crate = Game.Crate("CRATE1");
		Play.HookCrate(crate);
		Assert.Same(crate.transform, Global.tAttatchedCrate);
		Game.FillTargets();
		Host.Frame();
		Assert.Equal("9", Game.Text("lblWaitingTime"));
	}

	[Fact]
	public void TrainModePutsACrateOnEveryMarkerWithKindsCycling() {
		// In train mode, crate i is of kind i % 3 + 1, so index 4 is a CRATE2, and no CRATEPOS
		// marker remains.
		Game.Level(2, true);
		GameObject[] crates = Global.gCrateList.Cast<GameObject>().ToArray();
		Assert.Equal(12, crates.Length);
		for(int i = 0; i < crates.Length; i++) {
			Assert.Equal(i, crates[i].GetComponent<csCrate>().ID);
			Assert.Equal("CRATE" + (i % 3 + 1), crates[i].tag);
		}
		Assert.Empty(GameObject.FindGameObjectsWithTag("CRATEPOS"));
	}

	[Fact]
	public void CratesSetOnTheirTargetsPayAndRaiseTheBuilding() {
		Game.Level(2);
		int coins = Global.UserData.Coin;
		GameObject roof = (GameObject)Global.TargetBuilding[0], floor = (GameObject)Global.TargetBuilding[1];
		// Level 2 pays 600 for a CRATE2 set on its target, 200 for a CRATE1 and 1200 for a CRATE3
		// dropped from 0.5, 2000 in all.
		GameObject crate = Game.Crate("CRATE2"), target = Global.TargetCratePos2;
		Play.HookCrate(crate);
		Assert.True(Global.fCrateAttatched);
		// DropOn must release the crate above the target with a DropingH under 1.
		Play.DropOn(crate, target);
		Assert.InRange(crate.GetComponent<csCrate>().DropingH, 0.01f, 0.99f);
		Play.Land(crate, target);
		Assert.Equal(coins + 600, Global.UserData.Coin);
		Assert.Equal(3, Global.RemainCrateCount2);
		// The placed crate is destroyed and its target slot cleared, leaving 11 crates.
		Assert.Null(Global.TargetCratePos2);
		Assert.False(crate);
		Assert.Equal(11, Global.gCrateList.Count);

		Drop("CRATE1", Global.TargetCratePos1, 0);
		Drop("CRATE3", Global.TargetCratePos3, 0.5f);
		Assert.Equal(coins + 600 + 200 + 1200, Global.UserData.Coin);
		// Filling all three targets raises the next piece: the floor becomes the waiting object,
		// the roof alone remains in TargetBuilding, and fresh targets appear.
		Assert.Same(floor, Global.waitingActiveGameObject);
		Assert.Single(Global.TargetBuilding);
		Assert.All(Targets(), t => Assert.True(t));
		Host.Frame();
		Assert.Equal("9", Game.Text("lblWaitingTime"));
		Assert.StartsWith("Hurry up!", Game.Text("lblWaitingText"));
		// The floor stays hidden for 499 frames and shows on the 500th.
		Host.Frames(498);
		Assert.False(floor.activeSelf);
		Host.Frame();
		Assert.True(floor.activeSelf);
		Global.UserData = null;
		Global.LoadData();
		Assert.Equal(coins + 2000, Global.UserData.Coin);
	}

	[Fact]
	public void DroppedHighOrHittingTheCraneOrAWallBreaksTheCrate() {
		Game.Level(1);
		int coins = Global.UserData.Coin;
		GameObject target = Global.TargetCratePos1;
		// A drop from 1.0 onto its target breaks the crate: the target stays, 100 coins go, and
		// one CRATE1 is left.
		Drop("CRATE1", target, 1.0f);
		Assert.True(target);
		Assert.Equal(coins - 100, Global.UserData.Coin);
		Assert.Equal(1, Global.RemainCrateCount1);
		Assert.Equal(100, Global.gLostCoins);
		// The last block crate set in place leaves glass and wood crates to finish the roof with.
		Drop("CRATE1", target, 0);
		Assert.Equal(0, Global.RemainCrateCount1);
		// With the block crates gone, the level is still playing.
		Host.Frame();
		Assert.Equal(ConstValue.gsPlaying, Global.GameState);

		GameObject ground = GameObject.Find("Ground");
		// Onto the ground, a drop from 0.9 leaves the CRATE2 count at 2, and a drop from 1.5
		// breaks one.
		Drop("CRATE2", ground, 0.9f);
		Assert.Equal(2, Global.RemainCrateCount2);
		Drop("CRATE2", ground, 1.5f);
		Assert.Equal(1, Global.RemainCrateCount2);

		GameObject crane = Host.Find<csCraneMove>().gameObject;
		GameObject hung = Game.Crate("CRATE3");
		// A hung crate hitting the crane survives at HangH 0.5 and breaks at 0.6.
		hung.GetComponent<csCrate>().HangH = 0.5f;
		Host.Contact(hung, crane);
		Assert.True(hung);
		hung.GetComponent<csCrate>().HangH = 0.6f;
		Host.Contact(hung, crane);
		Assert.False(hung);
		// gLostCoins sums the three breaks: 100 for CRATE1, 300 for CRATE2 and 600 for CRATE3,
		// 1000 in all.
		Assert.Equal(coins - 300 - 600, Global.UserData.Coin);
		Assert.Equal(1000, Global.gLostCoins);

		// A crate hitting the wall group breaks, which uses up the last CRATE3.
		Drop("CRATE3", Game.Tagged("WALLGROUP"), 0);
		Assert.Equal(0, Global.RemainCrateCount3);
	}

	[Fact]
	public void InTrainModeABreakCostsNoCoinsButCountsLost() {
		// In train mode a break costs no coins but still counts in gLostCoins, and a hit on a
		// building wall does not destroy the building.
		Game.Level(1, true);
		int coins = Global.UserData.Coin;
		Drop("CRATE1", GameObject.Find("Ground"), 2);
		Assert.Equal(coins, Global.UserData.Coin);
		Assert.Equal(100, Global.gLostCoins);
		Drop("CRATE1", Game.Tagged("BUILDWALL"), 0);
		Assert.False(Global.fBuildingDestroyed);
	}

	[Fact]
	public void ABuildingWallKnocksTheLastPieceDownOrDestroysTheBuilding() {
		Game.Level(2);
		// A crate hitting a building wall with nothing built destroys the building and ends the
		// level: BaseBuilding is gone and partBuildBroken plays.
		Drop("CRATE1", Game.Tagged("BUILDWALL"), 0);
		Assert.True(Global.fBuildingDestroyed);
		Host.Frame();
		Assert.Equal(ConstValue.rsBuildingDestroyed, Global.gFinishedReason);
		Assert.False(GameObject.Find("BaseBuilding"));
		Assert.True(Host.Find<csTimer>().partBuildBroken.isPlaying);

		Game.Level(2);
		Game.FillTargets();
		// With a piece built, the wall hit knocks that piece down instead: it hides, leaves
		// ConstructedList and goes back to the end of TargetBuilding.
		GameObject built = (GameObject)Global.ConstructedList[0];
		built.SetActive(true);
		Drop("CRATE1", built.transform.FindChild("Wall").gameObject, 0);
		Assert.False(Global.fBuildingDestroyed);
		Assert.Empty(Global.ConstructedList);
		Assert.False(built.activeSelf);
		Assert.Same(built, Global.TargetBuilding[Global.TargetBuilding.Count - 1]);
	}

	[Fact]
	public void RubbishAfterReleaseCountsAsPlacedAndPays() {
		Game.Level(1);
		int coins = Global.UserData.Coin;
		// A crate landing on rubbish pays only when nothing is hooked: 300 for a CRATE2, counted
		// as complete.
		Global.fCrateAttatched = true;
		Drop("CRATE2", Game.Tagged("RUBBISH"), 0);
		Assert.Equal(coins, Global.UserData.Coin);
		Global.fCrateAttatched = false;
		Drop("CRATE2", Game.Tagged("RUBBISH"), 0);
		Assert.Equal(coins + 300, Global.UserData.Coin);
		Assert.Equal(1, Global.CompleteCrateCount);
		Assert.Equal(1, Global.RemainCrateCount2);

		// In train mode rubbish records 300 in gGetCoins but changes neither the coins nor the
		// count.
		Game.Level(1, true);
		coins = Global.UserData.Coin;
		int left = Global.RemainCrateCount2;
		Drop("CRATE2", Game.Tagged("RUBBISH"), 0);
		Assert.Equal(coins, Global.UserData.Coin);
		Assert.Equal(300, Global.gGetCoins);
		Assert.Equal(left, Global.RemainCrateCount2);
	}

	[Fact]
	public void RunningOutOfCoinsEndsTheLevel() {
		Game.Level(1);
		// Breaking a CRATE3 costs 600 in level 1, more than the 250 held, so the coins stop at 0
		// and the level ends with rsEmptyCoin.
		Global.UserData.Coin = 250;
		Drop("CRATE3", GameObject.Find("Ground"), 3);
		Assert.Equal(0, Global.UserData.Coin);
		Assert.Equal(ConstValue.gsFinished, Global.GameState);
		Assert.Equal(ConstValue.rsEmptyCoin, Global.gFinishedReason);
	}
}
