/*
 * Plays a loaded level frame by frame through the test host and checks cameras, on-screen
 * controls, engine sounds, arrows, the shadow and the crane's under board. Input is simulated by
 * setting mouse or key state and then running frames, and the components share state through
 * Global's static fields.
 */
using UnityEngine;
using Xunit;

public class ViewTests {
	static void Hold(float x, float y, int frames) {
		// Points are screen fractions from the top-left, so y is flipped into Unity's bottom-up
		// pixels: y 0.2 on a 100-pixel-high screen gives 80.
		Input.mousePosition = new Vector3(x * Screen.width, (1 - y) * Screen.height, 0);
		Input.mouseHeld = Input.mouseDown = true;
		Host.Frames(frames);
		Input.mouseHeld = false;
	}

	[Fact]
	public void CamerasCycleSearchAndShowTheResultOnce() {
		Game.Level(1);
		csCameraController cc = Host.Find<csCameraController>();
		Host.Frame();
		// At start only the first view camera and the control overlay are on.
		Assert.Equal(new[] { true, false, false, true, false }, new[] { cc.cams[0].enabled, cc.cams[1].enabled, cc.camSearch.enabled, cc.camControlUI.enabled, cc.camResult.enabled });
		Host.Tap(0.15f, 0.2f);
		Assert.Equal(new[] { false, true, false }, new[] { cc.cams[0].enabled, cc.cams[1].enabled, cc.cams[2].enabled });
		// Three taps return to cams[0], so the views cycle through three cameras.
		Host.Tap(0.15f, 0.2f);
		Host.Tap(0.15f, 0.2f);
		Assert.True(cc.cams[0].enabled);

		Global.Motor = 1;
		Global.MotorId = 2;
		// A two-frame hold at the top right enters search: the search camera replaces the view and
		// overlay, motor input drops to 0, its finger is released to -1, and the find-view control
		// holds finger 0.
		Hold(0.85f, 0.2f, 2);
		Assert.True(Global.fSearchState);
		Assert.Equal(new[] { false, false, true }, new[] { cc.cams[0].enabled, cc.camControlUI.enabled, cc.camSearch.enabled });
		Assert.Equal(new[] { 0f, -1f, 0f }, new[] { Global.Motor, Global.MotorId, Global.FindViewId });
		Host.Frame();
		Assert.False(Global.fSearchState);
		// The cameras update before the search zone reads the lift, so they follow a frame later.
		Host.Frame();
		Assert.True(cc.cams[0].enabled);

		int ads = AdManager.requests;
		// A finished level shows the result camera within three frames and requests exactly one
		// ad.
		Global.GameState = ConstValue.gsFinished;
		Host.Frames(3);
		Assert.True(cc.camResult.enabled);
		Assert.Equal(ads + 1, AdManager.requests);
	}

	[Fact]
	public void DriverAndMirrorCamerasFollowTheirRules() {
		Game.Level(1);
		Transform driver = Host.Find<csFixingDriverCamera>().transform, truck = Host.Find<csCraneMove>().transform;
		truck.localEulerAngles = new Vector3(5, 40, 3);
		Host.Frame();
		// The driver camera follows the truck's x and z at a fixed height of 3.3 and copies only
		// its yaw of 40 at a fixed pitch of 17, dropping the truck's pitch of 5 and roll of 3.
		Assert.Equal(new Vector3(truck.position.x, 3.3f, truck.position.z), driver.position);
		Assert.Equal(new Vector3(17, 40, 0), driver.eulerAngles);

		csFlipCamera flip = Host.Find<csFlipCamera>();
		flip.Call("OnPreCull");
		// Two calls still leave the x scale at -1, so a repeated pass doesn't undo the mirror.
		flip.Call("OnPreCull");
		Assert.Equal(-1f, flip.camera.projectionMatrix[0, 0]);
		Assert.Equal(1f, flip.camera.projectionMatrix[1, 1]);
		flip.Call("OnPreRender");
		// A mirrored projection reverses triangle winding, so backface culling is inverted only
		// while rendering.
		Assert.True(GL.revertBackfacing);
		flip.Call("OnPostRender");
		Assert.False(GL.revertBackfacing);
	}

	[Fact]
	public void OnScreenControlsMirrorTheInputsAndMode() {
		Game.Level(1);
		csControllerUI ui = Host.Find<csControllerUI>();
		Global.fIsForward = false;
		Input.keys.Add(KeyCode.Q);
		// In reverse with Home and Q held, the pickers, pedal scales and transmission signs take
		// these positions, and the title shows the play mode.
		Host.Hold(KeyCode.Home, 2);
		Assert.Equal(1f, ui.RopePicker.position.y, 3);
		Assert.Equal(2f, ui.ArmRotPicker.position.y, 3);
		Assert.Equal(0.7f, ui.tAcceler.localScale.x, 3);
		Assert.Equal(1f, ui.tBrake.localScale.x, 3);
		Assert.False(ui.TransUp.activeSelf);
		Assert.True(ui.TransDown.activeSelf);
		Assert.Equal("TitleBar2", ui.spriteTitle.spriteName);
		Global.curHandleSteer = 30;
		ui.Call("FixedUpdate");
		// A steer of 30 turns the wheel to 330, that is -30 about z.
		Assert.Equal(330f, ui.SteerWheel.eulerAngles.z, 2);
		Global.gfTrainMode = true;
		Host.Frame();
		Assert.Equal("TitleBar1", ui.spriteTitle.spriteName);
	}

	[Fact]
	public void EngineSoundFollowsInputAndDirectionAndSoundOffSilences() {
		Game.Level(1);
		csCrandSound s = Host.Find<csCrandSound>();
		Assert.True(s.SndEngine.isPlaying);
		Host.Hold(KeyCode.Home, 3);
		// Accelerating forward sets the engine to 0.3 with the back engine silent, two idle frames
		// bring it to 0.2, and reversing moves the sound to the back engine at 0.15.
		Assert.Equal(new[] { 0.3f, 0f }, new[] { s.SndEngine.volume, s.SndBackEngine.volume }, new Near());
		Host.Frames(2);
		Assert.Equal(0.2f, s.SndEngine.volume, 3);
		Global.fIsForward = false;
		Host.Frame();
		Assert.Equal(new[] { 0f, 0.15f }, new[] { s.SndEngine.volume, s.SndBackEngine.volume }, new Near());
		Assert.False(s.SndBrake.isPlaying);
		Host.Hold(KeyCode.End, 1);
		Assert.True(s.SndBrake.isPlaying);

		// Holding the sound button turns sound off, and a later one-frame hold turns it back on.
		Hold(0.75f, 0.05f, 2);
		Assert.True(Global.fSoundOff);
		Hold(0.75f, 0.05f, 1);
		Assert.False(Global.fSoundOff);

		Game.Level(1);
		// With sound off before loading, the engine never starts and a crate landing from height 2
		// plays no break sound.
		Global.fSoundOff = true;
		Host.Load("GameLevel");
		Host.Frame();
		Assert.False(Host.Find<csCrandSound>().SndEngine.isPlaying);
		GameObject crate = Game.Crate("CRATE1");
		crate.GetComponent<csCrate>().DropingH = 2;
		Host.Contact(crate, GameObject.Find("Ground"));
		Assert.False(Global.gSndBroken.audio.isPlaying);
	}

	[Fact]
	public void ArrowsShadowAndUnderBoardFollowTheirRules() {
		Game.Level(1);
		Transform green = Host.Find<csGreenArrow>().transform;
		csRedArrow red = Host.Find<csRedArrow>();
		Transform crate = ((GameObject)Global.gCrateList[0]).transform;
		// The green arrow points at the first crate and the red arrow at its target, within 0.1
		// degrees.
		Assert.True(Vector3.Angle(green.forward, crate.position - green.position) < 0.1f);
		Assert.True(Vector3.Angle(red.transform.forward, red.target.position - red.transform.position) < 0.1f);

		Transform shadow = Host.Find<BlobShadowController>().transform;
		shadow.parent.localEulerAngles = new Vector3(0, 30, 0);
		Host.Frame();
		// The shadow hangs 3.94 above its parent facing straight down, with its up following the
		// parent's forward so it turns with the parent's yaw.
		Assert.Equal(shadow.parent.position + new Vector3(0, 3.94f, 0), shadow.position);
		Assert.Equal(-Vector3.up, shadow.forward);
		Assert.Equal(shadow.parent.forward, shadow.up);

		csFixingCrane fix = Host.Find<csFixingCrane>();
		// Ten frames of U end at 0.21 and ten frames of J end at 0.2.
		Host.Hold(KeyCode.U, 10);
		Assert.Equal(0.21f, fix.UnderBoard.localPosition.y, 4);
		Host.Hold(KeyCode.J, 10);
		Assert.Equal(0.2f, fix.UnderBoard.localPosition.y, 4);
		// From 0.0005 a J frame leaves the board where it is, and the crane body sits at 0.001.
		fix.UnderBoard.localPosition = new Vector3(0, 0.0005f, 0);
		Host.Hold(KeyCode.J, 1);
		Assert.Equal(0.0005f, fix.UnderBoard.localPosition.y, 5);
		Assert.Equal(0.001f, fix.Crane.localPosition.y, 5);
	}

	/// <summary>
	/// Compares floats within 1e-4; GetHashCode returns the same value for all, since near-equal
	/// values must not hash apart.
	/// </summary>
	class Near : System.Collections.Generic.IEqualityComparer<float> {
		public bool Equals(float a, float b) { return System.Math.Abs(a - b) < 1e-4f; }
		public int GetHashCode(float f) { return 0; }
	}
}
