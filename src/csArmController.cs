/*
 * Each frame drives the crane arm from global input: it tilts ArmBody by the scaled rotation input
 * within an allowed band, sets ArmController's z scale between the minimum and maximum length, and
 * then snaps the linked segments to their target transforms.
 */
using UnityEngine;

public class csArmController : MonoBehaviour {
	public Transform ArmBody;
	public Transform Arm2;
	public Transform Arm3;
	public Transform Arm4;
	
	public Transform ArmController;
	
	public Transform Arm2TargetPos;
	public Transform Arm3TargetPos;
	public Transform Arm4TargetPos;
	
	private float rotArmAngle;
	private float stepArmLong;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		rotArmAngle = Global.gRotArmAngle * ConstValue.cMaxRotArmAngle;
		Vector3 armAngles = ArmBody.localEulerAngles;
		armAngles.x += rotArmAngle;
		if(armAngles.x<=0)
			armAngles.x += 360f;
		
		// Angles wrap into the 0–360 range, so the allowed band is 280–360 plus 0. For example, 50
		// clamps to 0, 200 clamps to 280 and 300 is kept.
		if(armAngles.x <=90f)
			armAngles.x = 0.0f;
		else if(armAngles.x <= 280f)
			armAngles.x = 280f;
		ArmBody.localEulerAngles = armAngles;
		
		//Arm Extension
		stepArmLong = -Global.gStepArmLong * ConstValue.cMaxStepArmLong;
		Vector3 armScale = ArmController.localScale;
		armScale.z += stepArmLong;
		if(armScale.z >= ConstValue.cMaxArmLong) 
			armScale.z = ConstValue.cMaxArmLong;
		else if(armScale.z <= ConstValue.cMinArmLong)
			armScale.z = ConstValue.cMinArmLong;
		ArmController.localScale = armScale; 
		
		Arm2.position = Arm2TargetPos.position;
		Arm3.position = Arm3TargetPos.position;
		Arm4.position = Arm4TargetPos.position;
	}
}
