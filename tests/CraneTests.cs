/*
 * Drives the crane's controls through the test host and checks what the crane scripts make of
 * them: keyboard torque and brakes on the rear wheels, mouse and touch steering, the anti-roll
 * bar's forces, the arm's and rope's limits, and the camera following the rope. Touch places a
 * finger by fractions of the screen measured from the top-left, and Mouse takes pixels measured
 * from the top; both flip into Unity's bottom-left screen space. Touches stay in Input.touches
 * across frames, so a test can put a finger down, then move or lift it by replacing its entry.
 */
using UnityEngine;
using Xunit;

public class CraneTests {
	/// <summary>
	/// y is a fraction from the top, so (0.9, 0.9) lands at 90% of the width and 10% of the height
	/// in screen space, near the bottom-right corner; the touch is appended, so earlier fingers
	/// stay down.
	/// </summary>
	static void Touch(int finger, float x, float y, TouchPhase phase = TouchPhase.Moved) {
		Input.touches.Add(new Touch { fingerId = finger, position = new Vector2(x * Screen.width, (1 - y) * Screen.height), phase = phase });
	}

	/// <summary>
	/// Pixels from the top: Mouse(64, 544) sets y to Screen.height - 544; the button is held and a
	/// frame runs, so each call is one step of a drag.
	/// </summary>
	static void Mouse(float x, float y) {
		Input.mousePosition = new Vector3(x, Screen.height - y, 0);
		Input.mouseHeld = true;
		Host.Frame();
	}

	[Fact]
	public void KeysDriveTheRearWheelsBrakeAndSteer() {
		Game.Level(1);
		csCraneMove m = Host.Find<csCraneMove>();
		// Two frames of Home give both rear colliders 20 motor torque and no brake; End then gives
		// 50 brake on both with the motor off.
		Host.Hold(KeyCode.Home, 2);
		Assert.Equal(new[] { 20f, 20f, 0f }, new[] { m.BL_Col.motorTorque, m.BR_Col.motorTorque, m.BL_Col.brakeTorque });
		Host.Hold(KeyCode.End, 2);
		Assert.Equal(new[] { 0f, 50f, 50f }, new[] { m.BL_Col.motorTorque, m.BL_Col.brakeTorque, m.BR_Col.brakeTorque });
		// The keys are read in Update, so the wheels follow them at the next fixed step.
		Host.Frames(2);
		Assert.Equal(10f, m.BR_Col.brakeTorque);
		// In reverse, Home drives the rear wheels at -20.
		Global.fIsForward = false;
		Host.Hold(KeyCode.Home, 2);
		Assert.Equal(-20f, m.BR_Col.motorTorque);
		// A front wheel spinning at 300 rpm must push curSpeed_s past cMaxBackSpeed_s, and the
		// reverse torque is then cut to 0.
		m.FL_Col.rpm = 300;
		Host.Hold(KeyCode.Home, 1);
		Assert.Equal(0f, m.BR_Col.motorTorque);
		Assert.True(Global.curSpeed_s > ConstValue.cMaxBackSpeed_s);

		// With BL_Col at 10 rpm, the front mesh is expected to have turned 2 degrees across the
		// two drag frames.
		m.BL_Col.rpm = 10;
		float spin = m.FL_Mesh.localEulerAngles.x;
		// A drag of 80 px right and 80 px up turns the handle to 90 and the front-left pivot to
		// 5.625 degrees.
		Mouse(64, 544);
		Mouse(144, 464);
		Input.mouseHeld = false;
		Assert.Equal(90f, Global.curHandleSteer);
		Assert.Equal(5.625f, m.FL_Pos.localEulerAngles.y, 3);
		Assert.Equal(spin + 2, m.FL_Mesh.localEulerAngles.x, 3);
		// Once the button is up, one frame brings the handle back to 0.
		Host.Frame();
		Assert.Equal(0f, Global.curHandleSteer);
	}

	[Fact]
	public void TouchZonesAreOwnedByOneFingerAndFreedWhenItLifts() {
		Game.Level(1);
		Application.platform = RuntimePlatform.Android;
		// Finger 3 near the bottom-right corner takes the motor zone: MotorId becomes 3 and Motor
		// 0.714.
		Touch(3, 0.9f, 0.9f);
		Host.Frame();
		Assert.Equal(3, Global.MotorId);
		Assert.Equal(0.714f, Global.Motor, 3);
		// A second finger in the same zone changes neither the owner nor the value.
		Touch(4, 0.9f, 0.95f);
		Host.Frame();
		Assert.Equal(0.714f, Global.Motor, 3);

		// Finger 5 at 20% from the top does not take the rope zone, so RopeId stays -1.
		Touch(5, 0.95f, 0.2f);
		Host.Frame();
		Assert.Equal(-1, Global.RopeId);
		// Index 2 is finger 5's entry; removing it lets the same finger go down again a little
		// lower.
		Input.touches.RemoveAt(2);
		// The catch bands sit on the strips' middles, so a finger just above one takes it.
		Touch(5, 0.95f, 0.25f);
		Host.Frame();
		Assert.Equal(5, Global.RopeId);
		// Moved to 20% from the top while it owns the zone, the finger keeps it and sets gStepRope
		// to -0.5.
		Input.touches[2] = new Touch { fingerId = 5, position = new Vector2(0.95f * Screen.width, 0.8f * Screen.height), phase = TouchPhase.Moved };
		Host.Frame();
		Assert.Equal(5, Global.RopeId);
		Assert.Equal(-0.5f, Global.gStepRope, 3);
		// Finger 6 near the top-left takes the body-rotation zone, at -0.143.
		Touch(6, 0.05f, 0.25f);
		Host.Frame();
		Assert.Equal(6, Global.BodyRotId);
		Assert.Equal(-0.143f, Global.gRotBodyAngle, 3);

		// Fingers lifted in a frame that runs no fixed step.
		Input.touches.Clear();
		Touch(3, 0.9f, 0.9f, TouchPhase.Ended);
		Touch(5, 0.95f, 0.2f, TouchPhase.Ended);
		Touch(6, 0.05f, 0.25f, TouchPhase.Ended);
		Host.Frame(false);
		// Every zone's owner goes back to -1 and its value to 0, even though no fixed step ran.
		Assert.Equal(new[] { -1f, 0f, -1f, 0f, -1f, 0f }, new[] { Global.MotorId, Global.Motor, Global.RopeId, Global.gStepRope, Global.BodyRotId, Global.gRotBodyAngle });

		Input.touches.Clear();
		// A finger that goes down at 10% of the height from the bottom and lifts at 5%, same x,
		// must leave fIsForward false.
		Touch(7, 0.35f, 0.9f);
		Host.Frame();
		Input.touches[0] = new Touch { fingerId = 7, position = new Vector2(0.35f * Screen.width, 0.05f * Screen.height), phase = TouchPhase.Ended };
		Host.Frame(false);
		Assert.False(Global.fIsForward);

		// The steering finger lifted at the wheel's centre frees it while another finger stays down.
		Input.touches.Clear();
		Touch(3, 0.9f, 0.9f);
		Touch(8, 0.25f, 0.85f);
		Host.Frame();
		// Finger 8 takes the steering wheel while finger 3 still holds the motor zone.
		Assert.Equal(8, Global.HandleId);
		// Dragged up to 25% of the screen height, it turns the handle past -30.
		Input.touches[1] = new Touch { fingerId = 8, position = new Vector2(0.25f * Screen.width, 0.25f * Screen.height), phase = TouchPhase.Moved };
		Host.Frame();
		Assert.True(Global.curHandleSteer < -30);
		Input.touches[1] = new Touch { fingerId = 8, position = new Vector2(0.15f * Screen.width, 0.15f * Screen.height), phase = TouchPhase.Ended };
		Host.Frame();
		Assert.Equal(-1, Global.HandleId);
		Assert.Equal(0f, Global.curHandleSteer);
	}

	[Fact]
	public void AntiRollBarPushesAnAxleTowardEqualCompression() {
		Game.Level(1);
		csCraneMove m = Host.Find<csCraneMove>();
		Rigidbody body = m.rigidbody;
		// Forces and torque are cleared first, so the first frame reads only what level ground
		// gives: no torque.
		body.force = body.torque = Vector3.zero;
		Host.Frame();
		Assert.Equal(Vector3.zero, body.torque);
		// A box under the front-left wheel compresses that side only.
		GameObject bump = new GameObject("Bump");
		bump.transform.position = new Vector3(m.FL_Col.transform.position.x, 0.1f, m.FL_Col.transform.position.z);
		bump.transform.localScale = new Vector3(0.5f, 0.2f, 0.5f);
		bump.AddComponent<Collider>();
		Host.Frame();
		// Cleared again after the bump's first frame, so only the next frame is read.
		body.force = body.torque = Vector3.zero;
		Host.Frame();
		// Almost no net force but over 1000 of torque: the push on one side and the pull on the
		// other cancel as forces and leave a couple.
		Assert.True(body.force.magnitude < 0.01f);
		Assert.True(body.torque.magnitude > 1000);
	}

	[Fact]
	public void ArmTurnsPitchesAndTelescopesWithinItsLimits() {
		Game.Level(1);
		csArmController arm = Host.Find<csArmController>();
		Transform body = Host.Find<csCraneBodyRotate>().transform;
		// Ten frames of RightArrow turn the crane body to 3 degrees.
		Host.Hold(KeyCode.RightArrow, 10);
		Assert.Equal(3f, body.localEulerAngles.y, 2);
		// Held long enough, UpArrow stops at 280 degrees, which is -80 as a wrapped Euler angle;
		// DownArrow stops at 0.
		Host.Hold(KeyCode.UpArrow, 600);
		Assert.Equal(280f, arm.ArmBody.localEulerAngles.x, 2);
		Host.Hold(KeyCode.DownArrow, 900);
		Assert.Equal(0f, arm.ArmBody.localEulerAngles.x, 2);
		// The telescope's z scale is capped at 4.5 by Space and floored at 0.05 by RightAlt.
		Host.Hold(KeyCode.Space, 200);
		Assert.Equal(4.5f, arm.ArmController.localScale.z);
		Host.Hold(KeyCode.RightAlt, 500);
		Assert.Equal(0.05f, arm.ArmController.localScale.z);
		// The last section sits on its target, and the rope link's z scale matches the distance it
		// spans.
		Assert.Equal(arm.Arm3TargetPos.position, arm.Arm3.position);
		csArmRopeLink link = Host.Find<csArmRopeLink>();
		Assert.Equal(Vector3.Distance(link.Rope.position, link.EndPos.position), link.Rope.localScale.z, 3);
	}

	[Fact]
	public void RopeLengthensShortensNeverBelowZeroAndPullsInNearTheGround() {
		Game.Level(1);
		csHookRopeController rope = Play.Rope();
		// E shortens the rope and stops at 0 rather than going negative; Q lengthens it to 1.5 in
		// 100 frames.
		Host.Hold(KeyCode.E, 200);
		Assert.Equal(0f, rope.RopePivot.localScale.y);
		Host.Hold(KeyCode.Q, 100);
		Assert.Equal(1.5f, rope.RopePivot.localScale.y, 2);
		// Lowered 400 frames more, RayPos1 stays between 0.1 and 0.25 high, so the rope is pulled
		// in near the ground.
		Host.Hold(KeyCode.Q, 400);
		Assert.InRange(rope.RayPos1.position.y, 0.1f, 0.25f);
		// By now the camera height has caught up with its target; cutting the rope to 0 raises the
		// target by more than 1, yet curH moves only 0.2 in one frame.
		csCraneBodyCameraController cam = Host.Find<csCraneBodyCameraController>();
		Assert.Equal(cam.targetH, cam.curH, 3);
		float before = cam.curH;
		rope.RopePivot.localScale = new Vector3(1, 0, 1);
		Host.Frame();
		Assert.True(cam.targetH > before + 1);
		Assert.Equal(before + 0.2f, cam.curH, 3);
	}
}
