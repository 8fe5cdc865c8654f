/*
 * Updates the rope each frame. It changes the RopePivot length by Global.gStepRope, adds an
 * automatic pull-up when the load nears the ground, and then re-seats the hook or carried crate at
 * AttatchPos with a new HingeJoint to this rigidbody. Global.fCrateAttatched and
 * Global.tAttatchedCrate decide which one hangs. They are set by the attach code and cleared here
 * when a click in touchArea drops the crate.
 */
using System;
using UnityEngine;

public class csHookRopeController : MonoBehaviour {
	
	const float cMaxDeattatchingTime = 3f;
	
	public Transform RopePivot;
	public Transform HookPivot;
	public Transform HookTargetPos;
	public Transform Hook;
	
	public Transform AttatchPos;
	public GameObject AttatchRope;//붙은 로프
	float DeattatchingTime;
	
	public Transform CenterOfMass;
	
	public Transform RayPos1; //다른 코드에 이어지는로프용
	public Transform RayPos2; //크레인바디용
	
	Rect touchArea;
	// Use this for initialization
	void Start () {
		// In top-left coordinates this is the bottom fifth of the screen, just right of centre.
		touchArea = new Rect(Screen.width * 0.5f, Screen.height * 0.8f, Screen.width * 0.1f, Screen.height * 0.2f);
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 oldPos = AttatchPos.position;
		float step = 0;
		
		step = Global.gStepRope * ConstValue.cMaxStepRope;
		
		// Any length change removes the current hinge. It is rebuilt at the new AttatchPos further
		// down.
		if(Mathf.Abs(step) > 0) {
			//로프가 변하는경우
			if(Global.fCrateAttatched) {
				Destroy(Global.tAttatchedCrate.GetComponent<HingeJoint>());
			}else {
				Destroy(Hook.gameObject.GetComponent<HingeJoint>());
			}
		}else {
			if(Global.fCrateAttatched) {
				oldPos = Global.tAttatchedCrate.position;
			}else {
				oldPos = Hook.position;
			}
		}
		
		Vector3 v1 = new Vector3();
		RaycastHit hit1 = new RaycastHit();
		
		// Both distances start at 10, so the ray that is not cast this frame never meets its
		// threshold below.
		float d1 = 10f;
		float d2 = 10f;
		
		float realDropH = 0f;
		
		if(Global.fCrateAttatched) {
			// Zeroing the rotation makes -up point straight down in world space.
			RayPos2.eulerAngles = new Vector3(0, 0, 0);
			v1 = RayPos2.position;
			
			Physics.Raycast(RayPos2.position, -(RayPos2.up), out hit1);
			d2 = Vector3.Distance(v1, hit1.point);
			realDropH = d2;
		}else {
			RayPos1.eulerAngles = new Vector3(0, 0, 0);
			v1 = RayPos1.position;
			
			Physics.Raycast(RayPos1.position, -(RayPos1.up), out hit1);
			d1 = Vector3.Distance(v1, hit1.point);
		}
		
		// Without a crate this stays at 10, which keeps the crate-height check inactive.
		float curCarryH = 10f;
		if(Global.fCrateAttatched) {
			curCarryH = Global.tAttatchedCrate.position.y;
		}
		
		float autoStep = 0f;
		// The automatic step here is -cMaxStepRope at gRotArmAngle 0, twice that at 0.5, and 0 at
		// -0.5. Any negative automatic step also cancels the player's step.
		if(d1 <= 0.2f || d2 <= 0.7f || curCarryH <= 1.2f) {
			//더이상 내려가지 못한다
			autoStep = -ConstValue.cMaxStepRope - Global.gRotArmAngle * 2 * ConstValue.cMaxStepRope;
			
			bool fCrateAtt = false;
			// Without any ray hit, hit1.collider is null and nothing is under the hook.
			if(hit1.collider != null && hit1.collider.gameObject.tag.Length >= 5 && hit1.collider.gameObject.tag.Substring(0, 5) == "CRATE"){
				fCrateAtt = true;
			}
			// An empty hook above a crate is not pulled up.
			if(!Global.fCrateAttatched && fCrateAtt == true) {
				autoStep = 0;
			}
			
			if(autoStep < 0) step = 0;
			
			if(Global.fCrateAttatched) {
				Destroy(Global.tAttatchedCrate.GetComponent<HingeJoint>());
			}else {
				Destroy(Hook.gameObject.GetComponent<HingeJoint>());
			}
		}
		
		Vector3 ropePivotScale = RopePivot.localScale;
		ropePivotScale.y += (step + autoStep);
		if(ropePivotScale.y <= 0f) ropePivotScale.y = 0f;
		
		// A finished game fixes the length at 0.5 whatever the input.
		if(Global.GameState == ConstValue.gsFinished) {
			ropePivotScale.y = 0.5f;
		}
		
		RopePivot.localScale = ropePivotScale;
		
		HookPivot.position = HookTargetPos.position;
		
		rigidbody.centerOfMass = CenterOfMass.localPosition;
		
		float crateDist = Vector3.Distance(oldPos, AttatchPos.position);
		// After any change, the load is moved to AttatchPos with its rotation and hinged again, so
		// it hangs from the rope's new end.
		if(Mathf.Abs(step) > 0 || Mathf.Abs(autoStep) > 0) {
			if(Global.fCrateAttatched) {
				if(Global.tAttatchedCrate.gameObject.hingeJoint != null) {
					Destroy(Global.tAttatchedCrate.GetComponent<HingeJoint>());
				}
				Global.tAttatchedCrate.position = AttatchPos.position;
				Global.tAttatchedCrate.eulerAngles = AttatchPos.eulerAngles;
				
				HingeJoint hj = Global.tAttatchedCrate.gameObject.AddComponent("HingeJoint") as HingeJoint;
				hj.connectedBody = rigidbody;
			}else {
				if(Hook.gameObject.hingeJoint != null) {
					Destroy(Hook.GetComponent<HingeJoint>());
				}
				Hook.position = AttatchPos.position;
				Hook.eulerAngles = AttatchPos.eulerAngles;
				
				HingeJoint hj = Hook.gameObject.AddComponent("HingeJoint") as HingeJoint;
				hj.connectedBody = rigidbody;
			}
		}
		
		// An empty hook that the attach code hid is shown again at AttatchPos. The second check
		// re-hinges a hook whose joint is gone.
		if(!Global.fCrateAttatched) {
			if(!Hook.gameObject.activeSelf) {
				Hook.gameObject.SetActive(true);
				if(Hook.gameObject.hingeJoint != null) {
					Destroy(Hook.GetComponent<HingeJoint>());
				}
				Hook.position = AttatchPos.position;
				Hook.eulerAngles = AttatchPos.eulerAngles;
				
				HingeJoint hj = Hook.gameObject.AddComponent("HingeJoint") as HingeJoint;
				hj.connectedBody = rigidbody;
			}
			if(Hook.gameObject.hingeJoint == null) {
				HingeJoint hj = Hook.gameObject.AddComponent("HingeJoint") as HingeJoint;
				hj.connectedBody = rigidbody;
			}
		}
		
		// Dropping a crate gives it realDropH, shows its own rope, frees it from the joint and the
		// global state, sets eDeattatch, and brings the hook back hinged at AttatchPos.
		if(Global.fCrateAttatched && Input.GetMouseButtonDown(0) && touchArea.Contains(ScreenToGUIPoint(Input.mousePosition))) {
			Global.tAttatchedCrate.GetComponent<csCrate>().DropingH = realDropH;
			Global.tAttatchedCrate.transform.FindChild("AttatchRope").gameObject.SetActive(true);
			Destroy(Global.tAttatchedCrate.GetComponent<HingeJoint>());
			Global.fCrateAttatched = false;
			Global.eDeattatch = true;
			Global.tAttatchedCrate = null;
			
			Hook.gameObject.SetActive(true);
			if(Hook.gameObject.hingeJoint != null) {
				Destroy(Hook.GetComponent<HingeJoint>());
			}
			Hook.position = AttatchPos.position;
			Hook.eulerAngles = AttatchPos.eulerAngles;
			
			HingeJoint hj = Hook.gameObject.AddComponent("HingeJoint") as HingeJoint;
			hj.connectedBody = rigidbody;
		}
		
		// activeSelf is checked so SetActive runs only when the state changes.
		if(Global.fCrateAttatched) {
			if(!AttatchRope.activeSelf) {
				AttatchRope.SetActive(true);
			}
		}else {
			if(AttatchRope.activeSelf) {
				AttatchRope.SetActive(false);
			}
		}
		
		// The crate receives the current rope length through HangH.
		if(Global.fCrateAttatched) {
			Global.tAttatchedCrate.GetComponent<csCrate>().HangH = RopePivot.localScale.y;
		}
	}
	
	// Convert screen coordinates into GUI coordinates with (0,0) at the top left
	private Vector2 ScreenToGUIPoint(Vector2 input)
	{
	    // Just invert the y coordinate
	    return new Vector2(input.x, Interpolate(input.y, Screen.height, 0, 0, Screen.height));
	}
	
	private float Interpolate(float xVar, float xMin, float xMax, float yMin, float yMax) {
		return ((xVar - xMin) / (xMax - xMin)) * (yMax - yMin) + yMin;
	}
	
	void OnGUI() {
	}
}
