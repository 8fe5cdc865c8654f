using UnityEngine;

public class csCraneSuccess : MonoBehaviour {
	public Transform ArmBody;
	private bool fCraneFixed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// On a finish other than a crane crash, the crane is pinned once and the arm is lifted to
		// a fixed pose.
		if (Global.GameState == ConstValue.gsFinished && Global.gFinishedReason != ConstValue.rsCraneDestroyed) {
			if (!fCraneFixed) {
				fCraneFixed = true;
				gameObject.AddComponent ("FixedJoint");
				Vector3 rot = ArmBody.localEulerAngles;
				rot.x = 280;
				ArmBody.localEulerAngles = rot;
			}
		}
	}
}
