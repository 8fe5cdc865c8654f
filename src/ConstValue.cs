/*
 * Holds the game's tuning numbers, state codes, result texts and store and reward identifiers as
 * mostly static fields. It also computes a crate's coin value from its kind and the level in
 * Global.gPlayingLevel, and maps a level number to a leaderboard ID.
 */
using UnityEngine;

public class ConstValue {
	// Hook

	public float cHookValidDist = 0.02f;
	public float cHookApproachStep = 0.01f;
	public float cHookHeight = 0.7f;
	public static int LevelCount = 10;
	
	public static float cFloorH = 2f;	

	// Catch
	public static float cCatchalbleAngle = 10.0f;

	// Crate
	public static float cCrateBrokenSpeed = 5.0f;

	// Crane

	public static float cMaxRotArmAngle = 0.2f;
	public static float cMinRotArmAngle = 0.01f;
	public static float cMaxStepArmLong = 0.02f;
	public static float cMinStepArmLong = 0.001f;
	public static float cMaxArmLong = 4.5f;
	public static float cMinArmLong = 0.05f;
	public static float cMaxRotBodyAngle = 0.6f;
	public static float cMinRotBodyAngle = 0.01f;
	public static float cMaxStepRope = 0.03f;
	public static float cMinStepRope = 0.001f;
	public static float cMaxSpeed_h = 180f;
	public static float cMaxSpeed_s = 33f;
	public static float cMaxBackSpeed_s = (cMaxSpeed_s / 3.0f);
	public static float cMaxTorque = 20f;
	public static float cMaxBrake = 50f;
	public static float cMaxSteer =45f;
	public static float cAutoBrake = 0.2f;

	// GameState
	public static int gsPlaying = 1;
	public static int gsFinished = 2;

	// Level
	public static int TrainSetCount = 5;
	public static int CrateKind = 3;

	// Finished
	public static string rsAccomplished = "Accomplished!";
	public static string rsCrateLost = "Crates Lost!";
	public static string rsCraneDestroyed = "Crane Destroyed!";
	public static string rsBuildingDestroyed = "Building Destroyed!";
	public static string rsEmptyCoin = "Not Enough Coins!";

	public static string iapCoinset1 = "com.crane.coinset1free";
	public static string iapCoinset2 = "com.crane.coinset2free";
	public static string iapRemoveAds = "com.crane.removeads";

	public static string kiipExID0 = "excellent0";
	public static string kiipExID1 = "excellent1";

	public ConstValue()
	{
		
	}

	/// <summary>
	/// Known kinds pay 100, 300 or 600 per level. Level 0 is priced as level 5 and then divided by
	/// 100. For example, CRATE2 on level 0 gives 300*5=1500, then 15. On level 3, CRATE3 gives
	/// 600*3=1800. Any other kind, including an empty one, gives 0.
	/// </summary>
	public static int GetCrateCoin(string kind)
	{
		int rc = 0;
		int lvl = Global.gPlayingLevel;
		if (lvl == 0) lvl = 5;
		if(kind == "CRATE1")
		{
			rc = 100 * lvl;
		}else if(kind == "CRATE2")
		{
			rc = 300 * lvl;
		}else if(kind == "CRATE3")
		{
			rc = 600 * lvl;
		}

		// Every level at or below zero is scaled down by 100 with integer division, so a negative
		// level's value is truncated toward zero.
		if(Global.gPlayingLevel <= 0)
		{
			rc /= 100;
		}

		if(kind == string.Empty)rc = 0;
		
		return rc;
	}


	/// <summary>
	/// Maps levels -2 through 10 to a fixed string each. Any other level gets the empty string from
	/// rc.
	/// </summary>
	public static string GetLeaderboardID(int level)
	{
		string rc = string.Empty;
		if(level == -1)
		{
			return "YOUR_LEADERBOARD_ID_M1";
		}else 	if(level == -2)
		{
			return "YOUR_LEADERBOARD_ID_M2";
		}else if(level == 0)
		{
			return "YOUR_LEADERBOARD_ID_0";
		}else if(level == 1)
		{
			return "YOUR_LEADERBOARD_ID_1";
		}else if(level == 2)
		{
			return "YOUR_LEADERBOARD_ID_2";
		}else if(level == 3)
		{
			return "YOUR_LEADERBOARD_ID_3";
		}else if(level == 4)
		{
			return "YOUR_LEADERBOARD_ID_4";
		}else if(level == 5)
		{
			return "YOUR_LEADERBOARD_ID_5";
		}else if(level == 6)
		{
			return "YOUR_LEADERBOARD_ID_6";
		}else if(level == 7)
		{
			return "YOUR_LEADERBOARD_ID_7";
		}else if(level == 8)
		{
			return "YOUR_LEADERBOARD_ID_8";
		}else if(level == 9)
		{
			return "YOUR_LEADERBOARD_ID_9";
		}else if(level == 10)
		{
			return "YOUR_LEADERBOARD_ID_10";
		}
		return rc;
	}


}
