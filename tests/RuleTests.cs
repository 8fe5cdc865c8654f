/*
 * Checks rules kept in Global and ConstValue directly, without a scene: crate prices per level,
 * which finger each on-screen control may claim, the order in which end-of-level reasons are
 * chosen, and the end bonus. Each test sets Global's static fields by hand and then calls the
 * rule.
 */
using UnityEngine;
using Xunit;

public class RuleTests {
	[Fact]
	public void CratePricesScaleWithTheLevel() {
		Global.gPlayingLevel = 0;
		// The level 0 prices of 5, 15 and 30 and the level 3 prices of 300, 900 and 1800 keep a
		// 1:3:6 ratio, and an unknown name costs 0.
		Assert.Equal(new[] { 5, 15, 30, 0 }, new[] { ConstValue.GetCrateCoin("CRATE1"), ConstValue.GetCrateCoin("CRATE2"), ConstValue.GetCrateCoin("CRATE3"), ConstValue.GetCrateCoin("BOX") });
		Global.gPlayingLevel = 3;
		Assert.Equal(new[] { 300, 900, 1800, 0 }, new[] { ConstValue.GetCrateCoin("CRATE1"), ConstValue.GetCrateCoin("CRATE2"), ConstValue.GetCrateCoin("CRATE3"), ConstValue.GetCrateCoin(string.Empty) });
		Global.gPlayingLevel = -2;
		// This fixes the value returned at a negative level.
		Assert.Equal(-2, ConstValue.GetCrateCoin("CRATE1"));
	}

	[Fact]
	public void AControlTakesAFreeFingerOnly() {
		Game.Fresh();
		// A control takes a touch id only while it is free. Once RopeId holds 4, the rope answers
		// -2 to another id, and other controls answer -1 for the taken 4. A free id such as 5 is
		// accepted elsewhere, and ResetTouch releases every id so the brake can take 6.
		Assert.Equal(4, Global.Reg_RopeId(4));
		Global.RopeId = 4;
		Assert.Equal(-2, Global.Reg_RopeId(5));
		Assert.Equal(-1, Global.Reg_MotorId(4));
		Assert.Equal(-1, Global.Reg_FindViewId(4));
		Assert.Equal(5, Global.Reg_ArmLongId(5));
		Global.FindViewId = 6;
		Assert.Equal(-1, Global.Reg_ChangeViewId(6));
		Assert.Equal(-1, Global.Reg_BrakeId(6));
		Global.ResetTouch();
		Assert.Equal(6, Global.Reg_BrakeId(6));
	}

	/// <summary>
	/// Puts the game back into play before each tick, and returns the finish reason only if that
	/// one tick ended the level, otherwise null.
	/// </summary>
	static string Ends() {
		Global.GameState = ConstValue.gsPlaying;
		Global.OnTimer();
		return Global.GameState == ConstValue.gsFinished ? Global.gFinishedReason : null;
	}

	[Fact]
	public void TheLevelEndsForTheFirstReasonThatHolds() {
		Game.Fresh();
		Global.gPlayingLevel = 2;
		Global.TargetBuilding.Add(new GameObject("Roof"));
		Global.RemainCrateCount1 = Global.RemainCrateCount2 = Global.RemainCrateCount3 = 1;
		Assert.Null(Ends());
		// In train mode the destroyed flags are ignored, so the level only ends when the targets
		// are cleared.
		Global.gfTrainMode = true;
		Global.RemainCrateCount1 = 0;
		Global.fCraneDestroyed = Global.fBuildingDestroyed = true;
		Assert.Null(Ends());
		Global.TargetBuilding.Clear();
		Assert.Equal(ConstValue.rsAccomplished, Ends());

		// Outside train mode the crane loss wins over the building loss, which wins over success.
		Global.gfTrainMode = false;
		Assert.Equal(ConstValue.rsCraneDestroyed, Ends());
		Global.fCraneDestroyed = false;
		Assert.Equal(ConstValue.rsBuildingDestroyed, Ends());
		Global.fBuildingDestroyed = false;
		Assert.Equal(ConstValue.rsAccomplished, Ends());
		// A remaining target with crates left means no result yet, and once every crate is gone it
		// gives CrateLost.
		Global.TargetBuilding.Add(new GameObject("Roof"));
		Assert.Null(Ends());
		Global.RemainCrateCount2 = Global.RemainCrateCount3 = 0;
		Assert.Equal(ConstValue.rsCrateLost, Ends());

		// At level 0 success needs 15 completed crates: 14 is CrateLost and 15 is Accomplished,
		// but only once no crate remains.
		Global.gPlayingLevel = 0;
		Global.CompleteCrateCount = 14;
		Assert.Equal(ConstValue.rsCrateLost, Ends());
		Global.CompleteCrateCount = 15;
		Assert.Equal(ConstValue.rsAccomplished, Ends());
		Global.RemainCrateCount3 = 1;
		Assert.Null(Ends());
	}

	[Fact]
	public void TheBonusPaysRemainingCratesAndTheLevelOrAFlatSumAtLevelZero() {
		Game.Fresh();
		Global.LoadData();
		Global.gPlayingLevel = 2;
		Global.RemainCrateCount1 = Global.RemainCrateCount2 = Global.RemainCrateCount3 = 1;
		Global.TargetBuilding.Add(new GameObject("Roof"));
		// Nothing is paid while a target stands, so the coins stay at the starting 10.
		Global.CheckBonusGettable();
		Assert.Equal(10, Global.UserData.Coin);
		Global.TargetBuilding.Clear();
		Global.CheckBonusGettable();
		// Level 2 with one crate of each kind left pays 4000 coins and 4 experience on top of the
		// 10.
		Assert.Equal(new[] { 4000, 4010, 4, 4 }, new[] { Global.gBonusCoins, Global.UserData.Coin, Global.gGetExps, Global.UserData.Exp });

		Global.gPlayingLevel = 0;
		Global.CompleteCrateCount = 15;
		Global.CheckBonusGettable();
		// Level 0 pays a flat 250, so the coins go from 4010 to 4260.
		Assert.Equal(250, Global.gBonusCoins);
		Assert.Equal(4260, Global.UserData.Coin);
		Global.gfTrainMode = true;
		// Train mode pays nothing, and reading the profile back shows the credited coins were
		// saved.
		Global.CheckBonusGettable();
		Assert.Equal(4260, Global.UserData.Coin);
		Global.UserData = null;
		Global.LoadData();
		Assert.Equal(4260, Global.UserData.Coin);
	}
}
