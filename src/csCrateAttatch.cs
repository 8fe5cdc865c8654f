/*
 * Hooks a crate onto the rope when the hook collides with it. The crate's tag must start with
 * CRATE, it must lie within 0.5 units of HookPos, and it must not be thrown. Then the hook's hinge
 * is removed, the rope pivot is resized, the crate is placed on HookPos and hinged to the rope
 * body, and the hook is hidden. Global.fCrateAttatched and Global.tAttatchedCrate pass the result
 * to the rope controller.
 */
using UnityEngine;

public class csCrateAttatch : MonoBehaviour {
	
	public Transform HookRopeBody;		//로프 바디
	public Transform HookRopePivot;		//로프 피벗
	public Transform HookPivot;
	public Transform HookTargetPos;
	public Transform HookPos;			//후크 위치
	public Transform Hook;				//후크
	public GameObject HookAttatchRope;	//줄
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnCollisionEnter(Collision other) {
		// No new attachment is made while a crate is held or a release is in progress.
		if(Global.fCrateAttatched) return;
		if(Global.fDeattatching) return;
		
		string tag = string.Empty;
		if(other.gameObject.tag.Length >= 5) {
			tag = other.gameObject.tag.Substring(0, 5);
		}
		
		if(tag == "CRATE") {
			if(Vector3.Distance(HookPos.position, other.transform.position) >= 0.5f) {
				return;
			}
			
			if(other.gameObject.GetComponent<csCrate>().fThrowed) {
				return;
			}
			Destroy(Hook.GetComponent<HingeJoint>());
			Global.fCrateAttatched = true;

			float dist1 = Vector3.Distance(HookRopeBody.position, other.transform.position);
			float dist2 = Vector3.Distance(HookPivot.position, HookPos.position);
			
			Vector3 ropePivotScale = HookRopePivot.localScale;
			// The rope pivot length is the body-to-crate distance minus the hook's own
			// pivot-to-tip length.
			ropePivotScale.y = dist1 - dist2;
			HookRopePivot.localScale = ropePivotScale;
			HookPivot = HookTargetPos;
			transform.LookAt(other.transform);

			Global.tAttatchedCrate = other.transform;
			other.transform.position = HookPos.position;		//hook에 붙인다.
			other.transform.eulerAngles = HookPos.eulerAngles;	//hook에 붙인다.
			other.gameObject.GetComponent<csCrate>().AttatchPos = HookPos;
			
			HingeJoint hj = other.gameObject.AddComponent("HingeJoint") as HingeJoint;
			hj.connectedBody = HookRopeBody.gameObject.rigidbody;
			
			other.transform.FindChild("AttatchRope").gameObject.SetActive(false);
			
			HookAttatchRope.SetActive(true);
			Hook.gameObject.SetActive(false);
		}
	}
}
