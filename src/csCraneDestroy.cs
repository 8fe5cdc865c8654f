/*
 * Pins the crane in place with a FixedJoint while the game is paused and removes the joint on
 * resume. A collision with any BUILDWALL-tagged object marks the building destroyed (outside
 * training mode) and plays the crash sound.
 */
using UnityEngine;

public class csCraneDestroy : MonoBehaviour {

	public Transform ArmEnd;
	public Transform BodyLeft;
	public Transform BodyRight;
	private bool fCraneFixed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Global.GameState == ConstValue.gsFinished) {
			return;
		}

		if (Global.gGamePaused) {
			if (!fCraneFixed) {
				fCraneFixed = true;
				gameObject.AddComponent ("FixedJoint");
			}
		}
		else {
			if (fCraneFixed) {
				fCraneFixed = false;
				Destroy (gameObject.GetComponent<FixedJoint>());
			}
		}
	}

	void OnCollisionEnter (Collision other)
	{
		if (other.gameObject.tag == "BUILDWALL") {
			if (!Global.gfTrainMode)    Global.fBuildingDestroyed = true;
			if(!Global.fSoundOff)       Global.gSndBroken.audio.Play();
		}
	}
}
