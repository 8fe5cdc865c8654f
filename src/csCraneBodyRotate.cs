using UnityEngine;

public class csCraneBodyRotate : MonoBehaviour {
	
	Transform myTransform;
	// Use this for initialization
	void Start () {
		myTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		// gRotBodyAngle is a signed input factor; scaled by the max step it gives the yaw change
		// per frame.
		float step = Global.gRotBodyAngle * ConstValue.cMaxRotBodyAngle;
		Vector3 eulerAngle = myTransform.localEulerAngles;
		eulerAngle.y = eulerAngle.y + step;
		myTransform.localEulerAngles = eulerAngle;
	}
}
