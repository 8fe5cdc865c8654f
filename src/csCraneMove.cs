/*
 * Runs the crane's wheel physics each physics step. It measures speed from the front-left wheel
 * and cuts the motor above the forward or reverse cap. It drives and brakes the rear wheels from
 * Global.Motor and Global.Brake, steers the front wheel pivots from Global.curWheelSteer, and
 * spins all four wheel meshes.
 */
using UnityEngine;

public class csCraneMove : MonoBehaviour {

	//Wheelcollider & Position
	public WheelCollider FL_Col;
	public WheelCollider FR_Col;
	public WheelCollider BL_Col;
	public WheelCollider BR_Col;
	public Transform FL_Pos;
	public Transform FR_Pos;
	public Transform BL_Pos;
	public Transform BR_Pos;

	//Wheel Object
	public Transform FL_Mesh;
	public Transform FR_Mesh;
	public Transform BL_Mesh;
	public Transform BR_Mesh;
	public Transform CenterOfMass;

	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		rigidbody.centerOfMass = CenterOfMass.localPosition;

		// Wheel circumference times revolutions per second gives metres per second; for example,
		// radius 0.5 at 120 rpm gives about 6.28.
		Global.curSpeed_s = Mathf.Abs(FL_Col.radius * 2 * Mathf.PI * FL_Col.rpm / 60);
		Global.curSpeed_h = Global.GetHourSpeed (Global.curSpeed_s);
		float fMax = 0.0f;
		if (Global.fIsForward)
			fMax = ConstValue.cMaxSpeed_s;
		else
			fMax = ConstValue.cMaxBackSpeed_s;
		if (Global.curSpeed_s > fMax)
			Global.Motor = 0;

		if (Global.fIsForward) {
			BL_Col.motorTorque = ConstValue.cMaxTorque * Global.Motor;
			BR_Col.motorTorque = ConstValue.cMaxTorque * Global.Motor;
		}
		else {
			// Reverse uses the same positive Motor value, with the torque sign flipped.
			BL_Col.motorTorque = -ConstValue.cMaxTorque * Global.Motor;
			BR_Col.motorTorque = -ConstValue.cMaxTorque * Global.Motor;
		}

		// With neither motor nor brake applied, a fixed share of the maximum brake holds the crane
		// from rolling.
		if (Global.Motor == 0 && Global.Brake == 0) {
			BL_Col.brakeTorque = ConstValue.cMaxBrake * ConstValue.cAutoBrake;
			BR_Col.brakeTorque = ConstValue.cMaxBrake * ConstValue.cAutoBrake;
		}
		else {
			BL_Col.brakeTorque = ConstValue.cMaxBrake * Global.Brake;
			BR_Col.brakeTorque = ConstValue.cMaxBrake * Global.Brake;
		}

		FL_Pos.localEulerAngles = new Vector3 (0,  Global.curWheelSteer * ConstValue.cMaxSteer,0);
		FR_Pos.localEulerAngles = new Vector3 (0,  Global.curWheelSteer * ConstValue.cMaxSteer,0);
		float angularVelocity = BL_Col.rpm * 5;
		FL_Mesh.Rotate (angularVelocity * Time.deltaTime, 0, 0);
		FR_Mesh.Rotate (angularVelocity * Time.deltaTime, 0, 0);
		BL_Mesh.Rotate (angularVelocity * Time.deltaTime, 0, 0);
		BR_Mesh.Rotate (angularVelocity * Time.deltaTime, 0, 0);
	}
}
