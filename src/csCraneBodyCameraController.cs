/*
 * Points this object at the hook, which sits below HookRopeStart by the rope's y scale. The aim
 * height eases toward the hook by cMaxRotArmAngle per frame instead of jumping.
 */
using UnityEngine;

public class csCraneBodyCameraController : MonoBehaviour {

	public Transform HookRope;
	public Transform HookRopeStart;
	public float curH;
	public float targetH;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		float cMaxRotArmAngle = ConstValue.cMaxRotArmAngle;
		Vector3 hookPos = HookRopeStart.position;
		hookPos.y = hookPos.y - HookRope.localScale.y;
		targetH = hookPos.y;
		
		// A curH of 0 counts as unset, so on the first frame the aim height snaps straight to the
		// target.
		if(targetH == curH || curH == 0) {
			curH = targetH;
		}else if(targetH > curH) {
			curH = curH + cMaxRotArmAngle;
			if(targetH < curH) {
				curH = targetH;
			}
		}else if(targetH < curH) {
			curH = curH - cMaxRotArmAngle;
			if(targetH > curH) {
				curH = targetH;
			}
		}
		
		hookPos.y = curH;
		transform.LookAt(hookPos);
	}
}
