// The scenes and prefabs as the editor would hold them: each script on its object with its
// inspector references wired. Missing art is a blank GameObject.
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// Builds the named scene's objects and returns true, or returns false for an unknown name. The
	/// prefabs are made only when the BaseFloor asset is missing, which happens on the first call,
	/// even for an unknown name. They last after that because Resources.Add takes them out of the
	/// scene and Application.LoadLevel destroys only objects still in it.
	/// </summary>
	public static bool Build(string name) {
		if(Resources.Load("Building/BaseFloor") == null) Prefabs();
		if(name == "MainMenu") MainMenu();
		else if(name == "Train1") Train1();
		else if(name == "GameLevel") GameLevel();
		else return false;
		return true;
	}

	/// <summary>
	/// The parent is set before the local position, rotation and scale, so x, y and z are relative
	/// to it: Obj("RopeT", ui, 1, 4) sits one unit right of and four above the ControllerUI origin.
	/// A tag is set only when one is given.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, string tag = null) {
		GameObject go = new GameObject(name);
		if(parent != null) go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		if(tag != null) go.tag = tag;
		return go;
	}

	static T Add<T>(string name, Transform parent = null) where T : Component {
		return Obj(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// This is Obj with the size as the local scale, replacing the Vector3.one that Obj set, plus a
	/// Collider.
	/// </summary>
	static GameObject Box(string name, Transform parent, Vector3 pos, Vector3 size, string tag = null) {
		GameObject go = Obj(name, parent, pos.x, pos.y, pos.z, tag);
		go.transform.localScale = size;
		go.AddComponent<Collider>();
		return go;
	}

	// A building piece, its wall off to the side of the site so that no ray of the hook or the wheels
	// meets it.
	static GameObject Building(string name) {
		GameObject go = Obj(name);
		// The wall is 8 wide, 2 high and 1 deep, centred 1 unit up and 30 units along z from the
		// piece's origin.
		Box("Wall", go.transform, new Vector3(0, 1, 30), new Vector3(8, 2, 1), "BUILDWALL");
		return go;
	}

	static UIButton Button(string name, Transform parent) { return Add<UIButton>(name, parent); }
	static UISprite Sprite(string name, Transform parent) { return Add<UISprite>(name, parent); }
	static UILabel Label(string name, Transform parent) { return Add<UILabel>(name, parent); }
	static AudioSource Sound(string name, Transform parent) { return Add<AudioSource>(name, parent); }

	/// <summary>
	/// Builds the menu as one csMainMenu object, with each label, button and sprite a child wired
	/// to the matching field; tBtnTrain is the same object as btnTrain.
	/// </summary>
	static void MainMenu() {
		csMainMenu m = Add<csMainMenu>("MainMenu");
		Transform ui = m.transform;
		m.lblExp = Label("lblExp", ui);
		m.lblCoins = Label("lblCoins", ui);
		m.btnStart = Button("btnStart", ui);
		m.btnTrain = Button("btnTrain", ui);
		m.tBtnTrain = m.btnTrain.gameObject;
		m.lblNeededCoins = Label("lblNeededCoins", ui);
		m.lblNeeded = Label("lblNeeded", ui);
		m.spriteLevel = Sprite("spriteLevel", ui);
		// The level sprite starts as Level1; Program prints this name after its next and previous
		// presses.
		m.spriteLevel.spriteName = "Level1";
		m.spriteSound = Sprite("spriteSound", ui);
		m.lblGetableCoins = Label("lblGetableCoins", ui);
		m.lblNewExp = Label("lblNewExp", ui);
		m.spriteLocked = Obj("spriteLocked", ui);
		m.SndMain = Sound("SndMain", ui);
		// The rate prompt is a csRateUI child named RatePrompt, the name Program looks up to
		// report whether it is shown.
		m.goRate = Add<csRateUI>("RatePrompt", ui).gameObject;
	}

	static void Train1() {
		// The briefing scene is a single csTrain with three cost labels, which Program prints in
		// order as block, glass and wood.
		csTrain t = Add<csTrain>("Train");
		t.lblCrateCost1 = Label("lblCrateCost1", t.transform);
		t.lblCrateCost2 = Label("lblCrateCost2", t.transform);
		t.lblCrateCost3 = Label("lblCrateCost3", t.transform);
	}

	static void GameLevel() {
		Add<LoingGame>("LoingGame");
		csCrateManager crates = Add<csCrateManager>("CrateManager");
		// Ten children named Level1 to Level10, the same range as the ten CratePoses sets that
		// Prefabs stores.
		for(int i = 1; i <= 10; i++) Obj("Level" + i, crates.transform);
		Add<csTargetBuildingManager>("TargetBuildingManager");
		// The ground slab is 400 by 400 and 1 thick, centred at y -0.5, so its top face lies at y
		// 0.
		Box("Ground", null, new Vector3(0, -0.5f, 0), new Vector3(400, 1, 400), "GROUND");
		Add<GoogleAnalytics>("GoogleAnalytics");
		// The site's walls and the rubbish bin stand beyond every crate, target and truck position.
		Transform site = Obj("SiteWalls").transform;
		// With s at -1 and then 1, the four walls stand at x = ±60 and z = ±60, each 120 long,
		// closing a 120 by 120 square around the origin.
		for(int s = -1; s <= 1; s += 2) {
			Box("WallX", site, new Vector3(60 * s, 1, 0), new Vector3(1, 2, 120), "WALLGROUP");
			Box("WallZ", site, new Vector3(0, 1, 60 * s), new Vector3(120, 2, 1), "WALLGROUP");
		}
		// The rubbish group sits at x -35; the 4 by 4 bin is 0.5 high with its top at y 0.5, and
		// its wall stands at local z 2, on the bin's edge.
		Transform rubbish = Obj("Rubbish", null, -35).transform;
		Box("RubbishBin", rubbish, new Vector3(0, 0.25f, 0), new Vector3(4, 0.5f, 4), "RUBBISH").AddComponent<csRubbish>();
		Box("RubbishWall", rubbish, new Vector3(0, 1, 2), new Vector3(4, 2, 0.2f), "RUBBISHWALL");

		Transform cams = Obj("Cameras").transform;
		Camera back = Add<Camera>("BackCamera", cams), top = Add<Camera>("TopCamera", cams);
		Camera mirror = Add<Camera>("MirrorCamera", cams);
		mirror.gameObject.AddComponent<csFlipCamera>();
		csCameraController cc = Add<csCameraController>("CameraController");
		cc.camBack = back;
		cc.camControlUI = Add<Camera>("ControlUICamera", cams);
		cc.camSearch = Add<Camera>("SearchCamera", cams);
		cc.camResult = Add<Camera>("ResultCamera", cams);
		cc.camFinalView = Add<Camera>("FinalViewCamera", cams);
		// The controller's switchable cameras are back, top and mirror, in that order, and only
		// the mirror one carries csFlipCamera; the result UI later gets the same three plus the
		// control UI camera.
		cc.cams = new[] { back, top, mirror };

		// One PauseUI object is shared: its csPauseUI points back at it, and the same object is
		// handed to csTimer and csControllerUI.
		GameObject pause = Obj("PauseUI");
		csPauseUI p = pause.AddComponent<csPauseUI>();
		p.goPauseUI = pause;
		p.btnSndSprite = Sprite("btnSound", pause.transform);

		csTimer t = Add<csTimer>("Timer");
		t.goPauseUI = pause;
		t.partCrateSuccess = Add<ParticleSystem>("partCrateSuccess");
		t.partCrateBroken = Add<ParticleSystem>("partCrateBroken");
		t.partCoinUp = Add<ParticleSystem>("partCoinUp");
		t.partCoinDown = Add<ParticleSystem>("partCoinDown");
		t.partBuildBroken = Add<ParticleSystem>("partBuildBroken");
		// The base building is built fresh for each level by Building, not taken from the stored
		// Roof or Floor prefabs.
		t.baseBuilding = Building("BaseBuilding");
		// Each sound is a root object with an AudioSource, and csTimer holds the GameObject rather
		// than the AudioSource.
		t.SndBroken = Sound("SndBroken", null).gameObject;
		t.SndSuccess = Sound("SndSuccess", null).gameObject;
		t.SndComplete = Sound("SndComplete", null).gameObject;
		t.tRock = Obj("Rock").transform;

		csUserDataUI u = Add<csUserDataUI>("UserDataUI");
		u.lblCoin = Label("lblCoin", u.transform);
		u.lblExp = Label("lblExp", u.transform);
		u.lblTime = Label("lblTime", u.transform);
		u.lblWaitingTime = Label("lblWaitingTime", u.transform);
		u.lblWaitingText = Label("lblWaitingText", u.transform);

		csControllerUI c = Add<csControllerUI>("ControllerUI");
		Transform ui = c.transform;
		c.spriteTitle = Sprite("spriteTitle", ui);
		c.goPauseUI = pause;
		c.btnPause = Button("btnPause", ui);
		c.BodyRotPicker = Obj("BodyRotPicker", ui).transform;
		// Each control has a bottom marker at local y 0 and a top marker at y 4 in its own column:
		// x 0 for body rotation, 1 for rope, 2 for arm rotation and 3 for arm length. The four
		// pickers start at the UI origin.
		c.BodyRotB = Obj("BodyRotB", ui, 0, 0).transform;
		c.BodyRotT = Obj("BodyRotT", ui, 0, 4).transform;
		c.RopePicker = Obj("RopePicker", ui).transform;
		c.RopeB = Obj("RopeB", ui, 1, 0).transform;
		c.RopeT = Obj("RopeT", ui, 1, 4).transform;
		c.ArmRotPicker = Obj("ArmRotPicker", ui).transform;
		c.ArmRotB = Obj("ArmRotB", ui, 2, 0).transform;
		c.ArmRotT = Obj("ArmRotT", ui, 2, 4).transform;
		c.ArmLongPicker = Obj("ArmLongPicker", ui).transform;
		c.ArmLongB = Obj("ArmLongB", ui, 3, 0).transform;
		c.ArmLongT = Obj("ArmLongT", ui, 3, 4).transform;
		c.SteerWheel = Obj("SteerWheel", ui).transform;
		c.TransUp = Obj("TransUp", ui);
		c.TransDown = Obj("TransDown", ui);
		c.tAcceler = Obj("Accelerator", ui).transform;
		c.tBrake = Obj("BrakePedal", ui).transform;

		csResultUI r = Add<csResultUI>("ResultUI");
		r.lblReason = Label("lblReason", r.transform);
		r.lblGetCoins = Label("lblGetCoins", r.transform);
		r.lblLostCoins = Label("lblLostCoins", r.transform);
		r.lblGetExps = Label("lblGetExps", r.transform);
		r.lblTime = Label("lblTime", r.transform);
		r.lblBonusCoins = Label("lblBonusCoins", r.transform);
		r.lblAllCoins = Label("lblAllCoins", r.transform);
		r.lblAllExps = Label("lblAllExps", r.transform);
		r.btnExit = Button("btnExit", r.transform);
		r.btnGameCenter = Button("btnGameCenter", r.transform);
		r.lblGameCenterResult = Label("lblGameCenterResult", r.transform);
		// Only the Game Center result label carries cslblFlash.
		r.lblGameCenterResult.gameObject.AddComponent<cslblFlash>();
		// Both this camera array and visualcamera come from the camera controller built above, so
		// those cameras have to exist before this point.
		r.cams = new[] { back, top, mirror, cc.camControlUI };
		r.visualcamera = cc.camResult;

		// All ten input scripts sit together on one Controls object.
		GameObject input = Obj("Controls");
		input.AddComponent<csMotor>();
		input.AddComponent<csBrake>();
		input.AddComponent<csHandle>();
		input.AddComponent<csDirection>();
		input.AddComponent<csBodyRot>();
		input.AddComponent<csArmRot>();
		input.AddComponent<csArmLong>();
		input.AddComponent<csRope>();
		input.AddComponent<csSearch>();
		input.AddComponent<csSoundOff>();
	}

	// Prefabs are stored once; loading a level keeps them.
	static void Prefabs() {
		// BaseFloor is stored first, and it is the asset Build checks to tell whether this method
		// has run.
		Resources.Add("Building/BaseFloor", Obj("BaseFloor"));
		GameObject poses = Obj("TargetPoses");
		// Four TARGETPOS markers at (x, z) = (-6, 8), (0, 10), (6, 8) and (0, 14), all at y 0.
		float[,] at = { { -6, 8 }, { 0, 10 }, { 6, 8 }, { 0, 14 } };
		for(int i = 0; i < at.GetLength(0); i++) Obj("TargetPos" + i, poses.transform, at[i, 0], 0, at[i, 1], "TARGETPOS");
		Resources.Add("Building/TargetPoses", poses);
		// Both crane sets are built the same way by Crane and differ only in their names.
		Resources.Add("CraneSet/AdCraneSet", Crane("AdCraneSet"));
		Resources.Add("CraneSet/CraneSet", Crane("CraneSet"));
		Resources.Add("Building/Roof", Building("Roof"));
		Resources.Add("Building/Floor", Building("Floor"));
		// The three pads are thin 2 by 2 boxes tagged TARGET1 to TARGET3, the same k as the CRATEk
		// crate tags below, which Program pairs when it drops each crate.
		for(int k = 1; k <= 3; k++)
			Resources.Add("Building/TargetCratePos" + k, Box("TargetCratePos" + k, null, Vector3.zero, new Vector3(2, 0.1f, 2), "TARGET" + k));
		// Set i holds six markers, so levels 1..L have the 6 x L that 2 x L sets of three need.
		for(int i = 1; i <= 10; i++) {
			GameObject set = Obj("CratePoses" + i);
			// Marker j of set i lies at x = -15 + 6j (so -15, -9, -3, 3, 9 and 15), at y -0.5 and
			// at z = -6 - 4i, so set 1 is at z -10 and set 10 at z -46.
			for(int j = 0; j < 6; j++) Obj("CratePos" + j, set.transform, -15 + 6 * j, -0.5f, -6 - 4 * i, "CRATEPOS");
			Resources.Add("CratePoses/CratePoses" + i, set);
		}
		// BlockCrate, GlassCrate and WoodCrate carry CRATE1, CRATE2 and CRATE3.
		Resources.Add("pfCrates/BlockCrate", Crate("BlockCrate", "CRATE1"));
		Resources.Add("pfCrates/GlassCrate", Crate("GlassCrate", "CRATE2"));
		Resources.Add("pfCrates/WoodCrate", Crate("WoodCrate", "CRATE3"));
	}

	/// <summary>
	/// A crate is a unit box with a Rigidbody and a csCrate wired to its CenterOfMass and Mesh
	/// children; its AttatchRope child sits 0.5 up and is not assigned to any field here.
	/// </summary>
	static GameObject Crate(string name, string tag) {
		GameObject go = Box(name, null, Vector3.zero, Vector3.one, tag);
		go.AddComponent<Rigidbody>();
		csCrate c = go.AddComponent<csCrate>();
		c.CenterOfMass = Obj("CenterOfMass", go.transform).transform;
		c.CreateMesh = Obj("Mesh", go.transform).transform;
		Obj("AttatchRope", go.transform, 0, 0.5f, 0);
		return go;
	}

	// The crane truck: wheels, turning body, pitching and telescoping arm, and the rope that hangs
	// from the arm's end on a joint.
	static GameObject Crane(string name) {
		GameObject set = Obj(name);
		GameObject crane = Obj("Crane", set.transform, 0, 0, 0, "CRANE");
		Transform ct = crane.transform;
		Rigidbody body = crane.AddComponent<Rigidbody>();
		csCraneMove move = crane.AddComponent<csCraneMove>();
		move.CenterOfMass = Obj("CenterOfMass", ct, 0, 0.5f, 0).transform;
		WheelCollider[] cols = new WheelCollider[4];
		Transform[] pos = new Transform[4], mesh = new Transform[4];
		string[] names = { "FL", "FR", "BL", "BR" };
		for(int i = 0; i < 4; i++) {
			// Even i are left wheels at x -1 and odd i right wheels at x 1; i below 2 are front
			// wheels at z 1.5 and the rest back wheels at z -1.5, so BR (i = 3) sits at (1, 0.5,
			// -1.5).
			pos[i] = Obj(names[i] + "_Pos", ct, i % 2 == 0 ? -1 : 1, 0.5f, i < 2 ? 1.5f : -1.5f).transform;
			// Each WheelCollider and wheel mesh is a child of its _Pos object, which is the
			// transform the csCraneMove _Pos fields get.
			cols[i] = Add<WheelCollider>(names[i] + "_Col", pos[i]);
			mesh[i] = Obj(names[i] + "_Mesh", pos[i]).transform;
		}
		move.FL_Col = cols[0]; move.FR_Col = cols[1]; move.BL_Col = cols[2]; move.BR_Col = cols[3];
		move.FL_Pos = pos[0]; move.FR_Pos = pos[1]; move.BL_Pos = pos[2]; move.BR_Pos = pos[3];
		move.FL_Mesh = mesh[0]; move.FR_Mesh = mesh[1]; move.BL_Mesh = mesh[2]; move.BR_Mesh = mesh[3];
		// With i at 0 and 2, one bar joins FL with FR and the other joins BL with BR, each with
		// force 5000.
		for(int i = 0; i < 4; i += 2) {
			AntiRollBar bar = crane.AddComponent<AntiRollBar>();
			bar.WheelL = cols[i].transform;
			bar.WheelR = cols[i + 1].transform;
			bar.AntiRollForce = 5000;
		}
		Box("Chassis", ct, new Vector3(0, 1.3f, 0), new Vector3(1.6f, 1.4f, 4), "CRANE");

		Transform turn = Obj("Body", ct, 0, 2, 0).transform;
		// The turning Body carries csCraneBodyRotate, csArmController, csArmRopeLink and
		// csUnderArmSet together.
		turn.gameObject.AddComponent<csCraneBodyRotate>();
		Transform armBody = Obj("ArmBody", turn, 0, 0.5f, 0).transform;
		// 330 degrees about x is -30, which tips the arm's forward axis 30 degrees up from the
		// horizontal: forward (0, 0, 1) becomes about (0, 0.5, 0.87).
		armBody.localEulerAngles = new Vector3(330, 0, 0);
		GameObject armCtl = Obj("ArmController", armBody);
		// ArmController is stretched to 3 along z, so its children at local z 0.25, 0.5, 0.75 and
		// 1 lie 0.75, 1.5, 2.25 and 3 units along the arm; the last of them is ArmEnd.
		armCtl.transform.localScale = new Vector3(1, 1, 3);
		armCtl.AddComponent<Rigidbody>();
		csArmController arm = turn.gameObject.AddComponent<csArmController>();
		arm.ArmBody = armBody;
		arm.ArmController = armCtl.transform;
		arm.Arm2TargetPos = Obj("Arm2TargetPos", armCtl.transform, 0, 0, 0.25f).transform;
		arm.Arm3TargetPos = Obj("Arm3TargetPos", armCtl.transform, 0, 0, 0.5f).transform;
		arm.Arm4TargetPos = Obj("Arm4TargetPos", armCtl.transform, 0, 0, 0.75f).transform;
		arm.Arm2 = Obj("Arm2", armBody).transform;
		arm.Arm3 = Obj("Arm3", armBody).transform;
		arm.Arm4 = Obj("Arm4", armBody).transform;
		Transform armEnd = Obj("ArmEnd", armCtl.transform, 0, 0, 1).transform;
		csArmRopeLink armRope = turn.gameObject.AddComponent<csArmRopeLink>();
		armRope.Rope = Obj("ArmRope", armBody).transform;
		armRope.EndPos = armEnd;
		csUnderArmSet under = turn.gameObject.AddComponent<csUnderArmSet>();
		under.UArm1 = Obj("UArm1", turn, 0, 0, -0.5f).transform;
		under.UArm2 = Obj("UArm2", armBody, 0, 0, 1).transform;

		// The rope body hangs from the arm's end; its pivot's y scale is the rope's length.
		GameObject rope = Obj("HookRope", set.transform);
		// The rope is placed at the arm end's world position as built, then hinged to the
		// ArmController's Rigidbody.
		rope.transform.position = armEnd.position;
		Rigidbody ropeBody = rope.AddComponent<Rigidbody>();
		rope.AddComponent<HingeJoint>().connectedBody = armCtl.GetComponent<Rigidbody>();
		csHookRopeController hr = rope.AddComponent<csHookRopeController>();
		hr.CenterOfMass = Obj("CenterOfMass", rope.transform).transform;
		hr.RopePivot = Obj("RopePivot", rope.transform).transform;
		// With the pivot's y scale at 2, HookTargetPos at local y -1 lands 2 below the rope's
		// origin, the same depth as HookPivot at y -2.
		hr.RopePivot.localScale = new Vector3(1, 2, 1);
		hr.HookTargetPos = Obj("HookTargetPos", hr.RopePivot, 0, -1, 0).transform;
		hr.HookPivot = Obj("HookPivot", rope.transform, 0, -2, 0).transform;
		hr.AttatchPos = Obj("AttatchPos", hr.HookPivot, 0, -0.3f, 0).transform;
		// The hook is a 0.3 cube tagged HOOK, 0.3 below HookPivot like AttatchPos, and hinged to
		// the rope body.
		GameObject hook = Box("Hook", hr.HookPivot, new Vector3(0, -0.3f, 0), Vector3.one * 0.3f, "HOOK");
		hook.AddComponent<HingeJoint>().connectedBody = ropeBody;
		hr.Hook = hook.transform;
		Transform hookPos = Obj("HookPos", hook.transform).transform;
		// The two ray origins sit 0.4 and 0.6 below HookPivot.
		hr.RayPos1 = Obj("RayPos1", hr.HookPivot, 0, -0.4f, 0).transform;
		hr.RayPos2 = Obj("RayPos2", hr.HookPivot, 0, -0.6f, 0).transform;
		// The crate rope starts inactive under HookPivot; its two ends sit at x -0.4 and 0.4, 0.8
		// below it.
		GameObject attRope = Obj("AttatchRope", hr.HookPivot);
		attRope.SetActive(false);
		hr.AttatchRope = attRope;
		attRope.AddComponent<Rigidbody>();
		csHookRopeLink link = attRope.AddComponent<csHookRopeLink>();
		link.CenterOfMass = Obj("CenterOfMass", attRope.transform).transform;
		link.Rope1 = Obj("Rope1", attRope.transform).transform;
		link.Rope2 = Obj("Rope2", attRope.transform).transform;
		link.TargetPos1 = Obj("TargetPos1", attRope.transform, -0.4f, -0.8f, 0).transform;
		link.TargetPos2 = Obj("TargetPos2", attRope.transform, 0.4f, -0.8f, 0).transform;

		csCrateAttatch att = hook.AddComponent<csCrateAttatch>();
		// csCrateAttatch gets the same rope, pivot and target transforms as csHookRopeController,
		// so both scripts act on one set of objects.
		att.HookRopeBody = rope.transform;
		att.HookRopePivot = hr.RopePivot;
		att.HookPivot = hr.HookPivot;
		att.HookTargetPos = hr.HookTargetPos;
		att.HookPos = hookPos;
		att.Hook = hook.transform;
		att.HookAttatchRope = attRope;

		csCatchController catcher = rope.AddComponent<csCatchController>();
		csCatchEffect effect = Add<csCatchEffect>("CatchEffect", set.transform);
		effect.lbl = Label("lblCatch", effect.transform);
		effect.sprit = Sprite("spriteCatch", effect.transform);
		catcher.CatchScript = effect;
		catcher.HookAndRope = hook.transform;
		catcher.Hook = hook.transform;
		// StartRope and MiddleRope are both the rope pivot, and HookAndRope and Hook are both the
		// hook.
		catcher.StartRope = catcher.MiddleRope = hr.RopePivot;

		csCraneDestroy destroy = crane.AddComponent<csCraneDestroy>();
		destroy.ArmEnd = armEnd;
		// BodyLeft and BodyRight are the front wheel positions FL_Pos and FR_Pos.
		destroy.BodyLeft = pos[0];
		destroy.BodyRight = pos[1];
		crane.AddComponent<csCraneSuccess>().ArmBody = armBody;
		csCrandSound snd = crane.AddComponent<csCrandSound>();
		snd.SndEngine = Sound("SndEngine", ct);
		snd.SndBackEngine = Sound("SndBackEngine", ct);
		snd.SndBrake = Sound("SndBrake", ct);
		csFixingCrane fix = crane.AddComponent<csFixingCrane>();
		fix.UnderBoard = Obj("UnderBoard", ct, 0, 0.2f, 0).transform;
		fix.Crane = ct;

		// The body camera is a child of the turning Body, so it turns with it, while the driver
		// camera hangs off the set and only gets the crane as TargetPos.
		csCraneBodyCameraController bodyCam = Add<csCraneBodyCameraController>("BodyCamera", turn);
		bodyCam.gameObject.AddComponent<Camera>();
		bodyCam.HookRope = hr.RopePivot;
		bodyCam.HookRopeStart = rope.transform;
		csFixingDriverCamera driver = Add<csFixingDriverCamera>("DriverCamera", set.transform);
		driver.gameObject.AddComponent<Camera>();
		driver.TargetPos = ct;
		Add<BlobShadowController>("BlobShadow", ct);
		Add<csGreenArrow>("GreenArrow", ct);
		// The red arrow's target is the hook.
		Add<csRedArrow>("RedArrow", ct).target = hook.transform;
		return set;
	}
}
