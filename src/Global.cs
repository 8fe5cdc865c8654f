/*
 * Shared static state for one round of the crane game: control inputs, finger-to-control
 * ownership, events and flags, crate counts, target markers and the saved user record. OnTimer is
 * meant to be called every frame. It advances the level clock and a delayed activation, turns
 * event flags into timed states, and ends the round once CheckGameState finds a finish condition.
 * Placement code calls RemoveTargetPos when a marker is used. When all three markers are gone,
 * ResetTargetPos moves the last target building to the constructed list and
 * GenerateTargetCratePoses places fresh markers. Coins and experience go into UserData, which
 * SaveData writes through csSaveLoad.
 */
using UnityEngine;
using System.Collections;
using System;

public class Global : MonoBehaviour {

	/// <summary>
	/// A round counts as over until GameState is set to gsPlaying. OnTimer does almost nothing
	/// while the state is finished.
	/// </summary>
	public static int GameState = ConstValue.gsFinished;

	// Ads
	public static int ADFullCounts = -1;
	// Game Event
	public static bool eDeattatch = false;
	public static bool eCratePlaced = false;
	public static bool eGameFinished = false;
	public static bool eThrowed = false;

	// Game Flag
	public static bool fCrateAttatched = false;
	public static bool fDeattatching = false;
	public static bool fCraneDestroyed = false;
	public static bool fBuildingDestroyed = false;
	public static bool fSearchState = false;

	/// <summary>
	/// Per-frame control steps for arm rotation, arm length, body rotation and rope.
	/// DesableController zeroes these steps.
	/// </summary>
	public static float gRotArmAngle = 0;
	public static float gStepArmLong = 0;
	public static float gRotBodyAngle = 0;
	public static float gStepRope = 0;
	
	public static Transform tAttatchedCrate = null;

	public static bool fIsForward = true;

	public static float Motor = 0;
	public static float Brake = 0;

	public static float curSpeed_s = 0;		// Meter/Second
	public static float curSpeed_h = 0;		// Kilo/Hour

	public static float curHandleSteer = 0;
	public static float curWheelSteer = 0;
	public static float curRpm = 0;

	/// <summary>
	/// Seconds that fDeattatching stays true after an eDeattatch event.
	/// </summary>
	private static float cMaxDeattatchingTime = 3.0f;
	private static float DeattatchingTime = 0;

	// Level Info
	public static int gPlayingLevel = 0;

	// SaveLoad
		public static csSaveLoad SaveLoad = null;
	public static csUserData UserData = null;

	// Level Result
	public static float LevelTime = 0;
	public static int CompleteCrateCount = 0;
	public static int RemainCrateCount1 = 0;
	public static int RemainCrateCount2 = 0;
	public static int RemainCrateCount3 = 0;

	public static int gGetCoins = 0;
	public static int gLostCoins = 0;
	public static int gGetExps = 0;
	public static int gBonusCoins = 0;
	public static string gFinishedReason = ConstValue.rsAccomplished;

	// Pause
	public static bool gGamePaused = false;

	// Particles
	public static ParticleSystem partCrateSuccess = null;
	public static ParticleSystem partCrateBroken = null;
	public static ParticleSystem partCoinUp = null;
	public static ParticleSystem partCoinDown = null;
	public static ParticleSystem partBuildBroken = null;

	// Touch Id
	public static int MotorId = -1;	// GUI Left_Bottom_1 
	public static int BrakeId = -1;	// GUI Right_Bottom_1
	public static int HandleId = -1;	// GUI Left_Top_1
	public static int DirectionId = -1;	// GUI Right_Top_1
	public static int BodyRotId = -1;	// GUI
	public static int RopeId = -1;		// GUI
	public static int ArmRotId = -1;	// GUI
	public static int ArmLongId = -1;	// GUI
	public static int ChangeViewId = -1;// GUI
	public static int FindViewId = -1;//GUI
	
	/// <summary>
	/// Crate GameObjects, each expected to carry a csCrate component. RemoveCrate reads that
	/// component.
	/// </summary>
	public static ArrayList gCrateList = new ArrayList();

	/// <summary>
	/// The buildings still to be built. The last entry is the current one, and an empty list means
	/// a normal level is complete.
	/// </summary>
	public static ArrayList TargetBuilding = new ArrayList();
	public static ArrayList ConstructedList = new ArrayList();

	public static GameObject TargetCratePos1 = null;
	public static GameObject TargetCratePos2 = null;
	public static GameObject TargetCratePos3 = null;

	public static GameObject gBaseBuilding = null;

	/// <summary>
	/// Holds one object to be activated once activeTime reaches MaxActiveTime seconds.
	/// ResetTargetPos fills it and OnTimer clears it.
	/// </summary>
	public static GameObject waitingActiveGameObject = null;
	public static float activeTime = 0.0f;
	public static float MaxActiveTime = 10.0f;

	// AudioSource
	public static GameObject gSndBroken = null;
	public static GameObject gSndSuccess = null;
	public static GameObject gSndComplete = null;
	public static bool fSoundOff = false;


	// AD 
	public static int AdTimes = -1;

	/// <summary>
	/// CheckGameState reports an accomplished finish, and OnTimer then resets this value to
	/// CMaxAdPassTime.
	/// </summary>
	public static float AdPassTime = 250f;
	public static float CMaxAdPassTime = 300f;

	// Train Mode
	public static bool gfTrainMode = false;

	// Use this for initialization
	void Start () 
	{

	}


	/// <summary>
	/// Frees every control slot, including FindViewId, so that each control can be claimed again.
	/// </summary>
	public static void ResetTouch()
	{
		MotorId = -1;	// GUI Left_Bottom_1 
		BrakeId = -1;	// GUI Right_Bottom_1
		HandleId = -1;	// GUI Left_Top_1
		DirectionId = -1;	// GUI Right_Top_1
		BodyRotId = -1;	// GUI
		RopeId = -1;		// GUI
		ArmRotId = -1;	// GUI
		ArmLongId = -1;	// GUI
		ChangeViewId = -1;// GUI
		FindViewId = -1;//GUI
	}


	/// <summary>
	/// The level clock stops while the round is finished or paused. The delayed activation keeps
	/// counting even after the round ends, because it comes before the early return.
	/// </summary>
	public static void OnTimer()
	{

		if(Global.GameState != ConstValue.gsFinished && !Global.gGamePaused)
		{
			LevelTime += Time.deltaTime;
		}

		if(waitingActiveGameObject != null)
		{
			activeTime += Time.deltaTime;
			if(activeTime >= MaxActiveTime)
			{
				activeTime = 0;
				waitingActiveGameObject.SetActive(true);
				waitingActiveGameObject = null;
			}
		}

		// Past this point, event handling, timers and finish detection run only during play.
		if(Global.GameState == ConstValue.gsFinished)return;

		MyEventListener();

		// Ends the detach state 3 seconds after MyEventListener started it.
		if(fDeattatching)
		{
			DeattatchingTime += Time.deltaTime;
			if(DeattatchingTime >= cMaxDeattatchingTime)
			{
				fDeattatching = false;
				DeattatchingTime = 0;
			}
		}

		// While searching, controls are released and zeroed on every tick, so no input carries
		// over into the search view.
		if(fSearchState)
		{
			DesableController();
		}

		// Runs only once per round, because it sets GameState to finished and the check above then
		// stops future ticks. eGameFinished is raised here and cleared by MyEventListener on the
		// next playing tick.
		if(Global.GameState != ConstValue.gsFinished && CheckGameState())
		{
			eGameFinished = true;
			Global.GameState = ConstValue.gsFinished;
			if(Global.gFinishedReason == ConstValue.rsAccomplished)
			{
				AdPassTime = CMaxAdPassTime;
			}
		}
		
	}

	/// <summary>
	/// Rates collected coins against a maximum as "0" to "3", with each quarter of the maximum one
	/// step. On level 0 the maximum is (5+15+30)*5 doubled, which is 500, so 376 coins or more
	/// gives "3". On level 2 it is (200+600+1200)*2+2000=6000, so more than 4500 gives "3".
	/// </summary>
	private static string GetScoreLevel()
	{
		int maxCoin = 0;

		if(gPlayingLevel <= 0)
		{
			maxCoin = ConstValue.GetCrateCoin("CRATE1")+ConstValue.GetCrateCoin("CRATE2")+ConstValue.GetCrateCoin("CRATE3");
			maxCoin *= ConstValue.TrainSetCount;
			maxCoin += maxCoin;
		}else{
			maxCoin = ConstValue.GetCrateCoin("CRATE1")+ConstValue.GetCrateCoin("CRATE2")+ConstValue.GetCrateCoin("CRATE3");
			maxCoin *= gPlayingLevel;
			maxCoin += 1000*gPlayingLevel;
		}

		int curCoin = gGetCoins + gBonusCoins;

		if(curCoin > maxCoin*3/4)
		{
				return "3";
		}else if(curCoin > maxCoin*2/4)
		{
				return "2";
		}else if(curCoin > maxCoin*1/4)
		{
				return "1";
		}
		return "0";
	}

	/// <summary>
	/// Checks run in priority order, and the first match sets gFinishedReason. In train mode the
	/// round ends only when no target buildings remain. Otherwise crane destruction comes before
	/// building destruction, and only then are the crate counts checked.
	/// </summary>
	private static bool CheckGameState()
	{
		bool bResult = false;
		if(gfTrainMode)
		{
			if(TargetBuilding.Count <= 0)
			{
				gFinishedReason = ConstValue.rsAccomplished;
				return true;
			}
			return false;
		}

		if(fCraneDestroyed)
		{
			gFinishedReason = ConstValue.rsCraneDestroyed;
			return true;
		}

		if(fBuildingDestroyed)
		{
			gFinishedReason = ConstValue.rsBuildingDestroyed;
			// Hides the base building and plays the break effect once, because the building is
			// inactive on any later call.
			if(gBaseBuilding != null && gBaseBuilding.activeSelf == true)
			{
				if(partBuildBroken != null)
				{
					partBuildBroken.transform.position = gBaseBuilding.transform.position;
					partBuildBroken.Play();
				}
				gBaseBuilding.SetActive(false);
				
			}
			gFinishedReason = ConstValue.rsBuildingDestroyed;
			return true;
		}

		// Levels at or below zero end when all three remain counts reach zero. They count as
		// accomplished only if at least CrateKind*TrainSetCount, which is 15, crates were
		// completed.
		if(gPlayingLevel <= 0)
		{
			
			if(RemainCrateCount1 <= 0 && RemainCrateCount2 <= 0 && RemainCrateCount3 <= 0)
			{
				if(CompleteCrateCount >= ConstValue.CrateKind*ConstValue.TrainSetCount)
				{
					gFinishedReason = ConstValue.rsAccomplished;
				}else{
					gFinishedReason = ConstValue.rsCrateLost;
				}
				return true;
			}
			return false;
		}

		// On normal levels, finishing the buildings is checked before running out of crates, so
		// using the last crate on the last building counts as success.
		if(TargetBuilding.Count <= 0)
		{
			gFinishedReason = ConstValue.rsAccomplished;
			return true;
		}

		if(RemainCrateCount1 <= 0 && RemainCrateCount2 <= 0 && RemainCrateCount3 <= 0)
		{
			gFinishedReason = ConstValue.rsCrateLost;
			return true;
		}
		return false;


	}

	/// <summary>
	/// Releases every control slot except FindViewId and zeroes motor, brake and every arm and rope
	/// step.
	/// </summary>
	private static void DesableController()
	{
				
		MotorId = -1;	// GUI Left_Bottom_1 
		BrakeId = -1;	// GUI Right_Bottom_1
		HandleId = -1;	// GUI Left_Top_1
		DirectionId = -1;	// GUI Right_Top_1
		BodyRotId = -1;	// GUI
		RopeId = -1;		// GUI
		ArmRotId = -1;		// GUI
		ArmLongId = -1;	// GUI
		ChangeViewId = -1;	// GUI

		Motor = 0;
		Brake = 0;
		gStepRope = 0;
		gStepArmLong = 0;
		gRotArmAngle = 0;
		gRotBodyAngle = 0;
			
	}

	/// <summary>
	/// Turns one-shot events into state. eDeattatch starts the 3-second detach timer from zero, and
	/// eGameFinished is only consumed.
	/// </summary>
	private static void MyEventListener()
	{
		if(eDeattatch)
		{
			eDeattatch = false;
			fDeattatching = true;
			DeattatchingTime = 0;

		}

		if(eGameFinished)
		{
			eGameFinished = false;
		}
	}


	/// <summary>
	/// Awards a completion bonus, saves and plays the completion sound. UserData must already be
	/// loaded, because Coin is changed before SaveData runs. Train mode never pays a bonus.
	/// </summary>
	public static void CheckBonusGettable()
	{	
		if(gfTrainMode)return;

		if(gPlayingLevel <= 0)
		{
			// A level-0 round pays a flat 250 only when exactly 15 crates were completed.
			if(CompleteCrateCount == ConstValue.CrateKind*ConstValue.TrainSetCount)
			{
				gBonusCoins = 250;
				UserData.Coin += gBonusCoins;
				SaveData();
				if(gSndComplete != null)gSndComplete.audio.Play();
			}
		}else{
			if(TargetBuilding.Count <= 0)
			{
				gBonusCoins = GetBonusCoin();
				UserData.Coin += gBonusCoins;
				// Experience is the level squared, for example 16 on level 4.
				gGetExps = gPlayingLevel*gPlayingLevel;
				UserData.Exp += gGetExps;
				SaveData();
				if(gSndComplete != null)gSndComplete.audio.Play();
			}
		}
	}

	/// <summary>
	/// Pays each remaining crate at its current value, plus 1000 per level. For example, on level 2
	/// with one CRATE1 and two CRATE3 left, the bonus is 200 + 2*1200 + 2000 = 4600.
	/// </summary>
	public static int GetBonusCoin()
	{
		int rc = 0;
		rc = RemainCrateCount1 * ConstValue.GetCrateCoin("CRATE1");
		rc += RemainCrateCount2 * ConstValue.GetCrateCoin("CRATE2");
		rc += RemainCrateCount3 * ConstValue.GetCrateCoin("CRATE3");
			rc += 1000 * gPlayingLevel;
		return rc;
	}


	/// <summary>
	/// Converts metres per second to kilometres per hour, so 10 becomes 36. GetSecondSpeed does the
	/// reverse.
	/// </summary>
	public static float GetHourSpeed(float speed_s)
	{
		return speed_s * 3.6f;
	}

	public static float GetSecondSpeed(float speed_h)
	{
		return speed_h / 3.6f;
	}

	/// <summary>
	/// Callers store the returned value in MotorId. The result is -2 if the slot is already held,
	/// -1 if this finger already owns another control, and otherwise the finger id. The other Reg_
	/// methods follow the same rules for their own slot.
	/// </summary>
	public static int Reg_MotorId(int fingerId)
	{
		if(MotorId >= 0)return -2;

		if(fingerId == BrakeId)return -1;
		if(fingerId == DirectionId)return -1;
		if(fingerId == HandleId)return -1;
		if(fingerId == BodyRotId)return -1;
		if(fingerId == RopeId)return -1;
		if(fingerId == ArmRotId)return -1;
		if(fingerId == ArmLongId)return -1;
		if(fingerId == ChangeViewId)return -1;	
		if(fingerId == FindViewId)return -1;
		return fingerId;
	}

	public static int Reg_BrakeId(int fingerId)
	{
		if(BrakeId >= 0)return -2;

		if(fingerId == MotorId)return -1;
		if(fingerId == DirectionId)return -1;
		if(fingerId == HandleId)return -1;
		if(fingerId == BodyRotId)return -1;
		if(fingerId == RopeId)return -1;
		if(fingerId == ArmRotId)return -1;
		if(fingerId == ArmLongId)return -1;
		if(fingerId == ChangeViewId)return -1;
		if(fingerId == FindViewId)return -1;
		return fingerId;
	}

	public static int Reg_HandleId(int fingerId)
	{
		if(HandleId >= 0)return -2;
		if(fingerId == BrakeId)return -1;
		if(fingerId == DirectionId)return -1;
		if(fingerId == MotorId)return -1;
		if(fingerId == BodyRotId)return -1;
		if(fingerId == RopeId)return -1;
		if(fingerId == ArmRotId)return -1;
		if(fingerId == ArmLongId)return -1;
		if(fingerId == ChangeViewId)return -1;
		if(fingerId == FindViewId)return -1;
		return fingerId;
	}

	public static int Reg_DirectionId(int fingerId)
	{
		if(DirectionId >= 0)return -2;
		if(fingerId == BrakeId)return -1;
		if(fingerId == MotorId)return -1;
		if(fingerId == HandleId)return -1;
		if(fingerId == BodyRotId)return -1;
		if(fingerId == RopeId)return -1;
		if(fingerId == ArmRotId)return -1;
		if(fingerId == ArmLongId)return -1;
		if(fingerId == ChangeViewId)return -1;
		if(fingerId == FindViewId)return -1;
		return fingerId;
	}

	public static int Reg_BodyRotId(int fingerId)
	{
		if(BodyRotId >= 0)return -2;
		if(fingerId == BrakeId)return -1;
		if(fingerId == DirectionId)return -1;
		if(fingerId == HandleId)return -1;
		if(fingerId == MotorId)return -1;
		if(fingerId == RopeId)return -1;
		if(fingerId == ArmRotId)return -1;
		if(fingerId == ArmLongId)return -1;
		if(fingerId == ChangeViewId)return -1;
		if(fingerId == FindViewId)return -1;
		return fingerId;
	}

	public static int Reg_RopeId(int fingerId)
	{
		if(RopeId >= 0)return -2;
		if(fingerId == BrakeId)return -1;
		if(fingerId == DirectionId)return -1;
		if(fingerId == HandleId)return -1;
		if(fingerId == BodyRotId)return -1;
		if(fingerId == MotorId)return -1;
		if(fingerId == ArmRotId)return -1;
		if(fingerId == ArmLongId)return -1;
		if(fingerId == ChangeViewId)return -1;
		if(fingerId == FindViewId)return -1;
		return fingerId;
	}

	public static int Reg_ArmRotId(int fingerId)
	{
		if(ArmRotId >= 0)return -2;
		if(fingerId == BrakeId)return -1;
		if(fingerId == DirectionId)return -1;
		if(fingerId == HandleId)return -1;
		if(fingerId == BodyRotId)return -1;
		if(fingerId == RopeId)return -1;
		if(fingerId == MotorId)return -1;
		if(fingerId == ArmLongId)return -1;
		if(fingerId == ChangeViewId)return -1;
		if(fingerId == FindViewId)return -1;
		return fingerId;
	}

	public static int Reg_ArmLongId(int fingerId)
	{
		if(ArmLongId >= 0)return -2;
		if(fingerId == BrakeId)return -1;
		if(fingerId == DirectionId)return -1;
		if(fingerId == HandleId)return -1;
		if(fingerId == BodyRotId)return -1;
		if(fingerId == RopeId)return -1;
		if(fingerId == ArmRotId)return -1;
		if(fingerId == MotorId)return -1;
		if(fingerId == ChangeViewId)return -1;
		if(fingerId == FindViewId)return -1;
		return fingerId;
	}

	public static int Reg_ChangeViewId(int fingerId)
	{
		if(ChangeViewId >= 0)return -2;
		if(fingerId == BrakeId)return -1;
		if(fingerId == DirectionId)return -1;
		if(fingerId == HandleId)return -1;
		if(fingerId == BodyRotId)return -1;
		if(fingerId == RopeId)return -1;
		if(fingerId == ArmRotId)return -1;
		if(fingerId == MotorId)return -1;
		if(fingerId == ArmLongId)return -1;
		if(fingerId == FindViewId)return -1;
		return fingerId;
	}

	public static int Reg_FindViewId(int fingerId)
	{
		if(FindViewId >= 0)return -2;
		if(fingerId == BrakeId)return -1;
		if(fingerId == DirectionId)return -1;
		if(fingerId == HandleId)return -1;
		if(fingerId == BodyRotId )return -1;
		if(fingerId == RopeId)return -1;
		if(fingerId == ArmRotId)return -1;
		if(fingerId == MotorId)return -1;
		if(fingerId == ArmLongId)return -1;
		if(fingerId == ChangeViewId)return -1;
		return fingerId;
	}

	/// <summary>
	/// Creates the csSaveLoad instance when it is first needed and reuses it after that.
	/// </summary>
	public static csSaveLoad GetSaveLoad()
	{
		if(SaveLoad == null)SaveLoad = new csSaveLoad();
		return SaveLoad;
	}
	/// <summary>
	/// If nothing is in memory, the stored record is loaded and written back unchanged, so
	/// CreateXML never receives the in-memory null.
	/// </summary>
	public static void SaveData()
	{
		if(UserData == null)UserData = GetSaveLoad().LoadXML();
		GetSaveLoad().CreateXML(UserData);
	}

	/// <summary>
	/// Replaces the in-memory record with the stored one and drops any unsaved changes.
	/// </summary>
	public static void LoadData()
	{
		UserData = GetSaveLoad().LoadXML();
	}


	/// <summary>
	/// Any tag other than CRATE2 or CRATE3 reduces the CRATE1 count.
	/// </summary>
	public static void DecreaseRemainCount(string tag)
	{
			if(tag == "CRATE1")
			{
				RemainCrateCount1 -= 1;
			}else if(tag == "CRATE2")
			{
				RemainCrateCount2 -= 1;
			}else if(tag == "CRATE3")
			{
				RemainCrateCount3 -= 1;
			}else{
				RemainCrateCount1 -= 1;
			}
	}

	/// <summary>
	/// When the balance reaches zero or below, the round ends at once with the empty-coin reason
	/// and Coin is clamped to 0. This sets GameState directly without raising eGameFinished.
	/// </summary>
	public static void DecreaseCoin(int coins)
	{
			UserData.Coin -= coins;
			if(UserData.Coin <= 0)
			{
				Global.GameState = ConstValue.gsFinished;
				Global.gFinishedReason = ConstValue.rsEmptyCoin;
				UserData.Coin = 0;
			}
	}

	/// <summary>
	/// Unknown tags destroy nothing, but ResetTargetPos still runs.
	/// </summary>
	public static void RemoveTargetPos(string tag)
	{
		if(tag == "TARGET1")
		{
			Destroy(TargetCratePos1);
			TargetCratePos1 = null;
		}else if(tag == "TARGET2")
		{
			Destroy(TargetCratePos2);
			TargetCratePos2 = null;
		}else if(tag == "TARGET3")
		{
			Destroy(TargetCratePos3);
			TargetCratePos3 = null;
		}
		ResetTargetPos();
	}

	/// <summary>
	/// Acts only once all three markers are gone and a target building remains. It then pops the
	/// last building, records it as constructed, and queues it for activation after MaxActiveTime
	/// seconds.
	/// </summary>
	public static void ResetTargetPos()
	{
		if(TargetCratePos1 != null)return;
		if(TargetCratePos2 != null)return;
		if(TargetCratePos3 != null)return;
		if(TargetBuilding.Count <= 0)return;

		GameObject Prev = (GameObject)TargetBuilding[TargetBuilding.Count-1];
		ConstructedList.Add(Prev);
		waitingActiveGameObject = Prev;
		TargetBuilding.RemoveAt(TargetBuilding.Count-1);
		// After the final building is popped, no new markers are made, and CheckGameState then
		// sees the empty list.
		if(TargetBuilding.Count <= 0)return;
		
		GenerateTargetCratePoses();
	}


	/// <summary>
	/// Destroys any existing markers before creating new ones from the three Building prefabs, so
	/// at most one set exists. The fields are reassigned at once, so the deferred Destroy does not
	/// affect the null checks.
	/// </summary>
	public static void GenerateTargetCratePoses()
	{
		if(TargetCratePos1 != null)
		{
			Destroy(TargetCratePos1);
		}
		if(TargetCratePos2 != null)
		{
			Destroy(TargetCratePos2);
		}
		if(TargetCratePos3 != null)
		{
			Destroy(TargetCratePos3);
		}

		TargetCratePos1 = Instantiate(Resources.Load ("Building/TargetCratePos1")) as GameObject;
		TargetCratePos2 = Instantiate(Resources.Load ("Building/TargetCratePos2")) as GameObject;
		TargetCratePos3 = Instantiate(Resources.Load ("Building/TargetCratePos3")) as GameObject;

		CreateNewCratePlaces();
	}

	/// <summary>
	/// Places the three markers at three different objects tagged TARGETPOS, chosen at random. Each
	/// chosen object is removed from the pool, so at least three must exist.
	/// </summary>
	public static void CreateNewCratePlaces()
	{
		ArrayList poses = new ArrayList();
		GameObject[] markers = GameObject.FindGameObjectsWithTag("TARGETPOS");
		for(int i=0;i<markers.Length;i++)
		{
			poses.Add(markers[i]);
		}

		// The integer Range excludes its upper bound, so the clamp only matters when the pool is
		// empty.
		int PickIndex = UnityEngine.Random.Range(0,poses.Count);
		if(PickIndex > poses.Count-1)PickIndex = poses.Count-1;
		Vector3 pos = ((GameObject)poses[PickIndex]).transform.position;
		TargetCratePos1.transform.position = pos;
		poses.RemoveAt(PickIndex);

		PickIndex = UnityEngine.Random.Range(0,poses.Count);
		if(PickIndex > poses.Count-1)PickIndex = poses.Count-1;
		pos = ((GameObject)poses[PickIndex]).transform.position;
		TargetCratePos2.transform.position = pos;
		poses.RemoveAt(PickIndex);

		PickIndex = UnityEngine.Random.Range(0,poses.Count);
		if(PickIndex > poses.Count-1)PickIndex = poses.Count-1;
		pos = ((GameObject)poses[PickIndex]).transform.position;
		TargetCratePos3.transform.position = pos;
		poses.RemoveAt(PickIndex);

	}


	/// <summary>
	/// A crate matches a target only when their numbers pair: 1 with 1, 2 with 2, 3 with 3.
	/// </summary>
	public static bool IsSameKind(string crate, string target)
	{
		if(crate == "CRATE1" && target == "TARGET1")return true;
		if(crate == "CRATE2" && target == "TARGET2")return true;
		if(crate == "CRATE3" && target == "TARGET3")return true;
		return false;
	}

	/// <summary>
	/// Removes only the first crate whose csCrate ID matches, and does nothing if none matches.
	/// </summary>
	public static void RemoveCrate(int ID)
	{
		for (int i = 0; i <  gCrateList.Count; i++) {
			GameObject crate = (GameObject)gCrateList[i];
			if (ID == crate.GetComponent<csCrate>().ID) {
				gCrateList.RemoveAt(i);
				break;
			}
	}
}
}
