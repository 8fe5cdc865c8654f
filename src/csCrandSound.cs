/*
 * Drives the crane's engine and brake sounds from the shared control values in Global. While any
 * drive or crane control is nonzero, the engine volume ramps up; otherwise it fades. The level
 * goes to either the forward or the reverse engine source, chosen by Global.fIsForward. The brake
 * sound fires once each time the brake is pressed.
 */
using UnityEngine;

public class csCrandSound : MonoBehaviour {
    
	public AudioSource	SndEngine;
    public AudioSource  SndBackEngine;
	public AudioSource	SndBrake;

	private float EngineVolume;
	private float increaseStep = 0.1f;
	private float decreaseStep = 0.05f;
	private float prevBrake;

	// Use this for initialization
	void Start () {
		if (Global.fSoundOff) return;

		SndEngine.Play ();
		SndBackEngine.Play ();
		SndEngine.volume = 0.0F;
		SndBackEngine.volume = 0.0F;
		prevBrake = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (Global.fSoundOff) return;

		float strongestInput = 0;
		strongestInput = Mathf.Max(strongestInput, Mathf.Abs(Global.Motor));
		strongestInput = Mathf.Max(strongestInput, Mathf.Abs(Global.gRotArmAngle));
		strongestInput = Mathf.Max(strongestInput, Mathf.Abs(Global.gStepRope));
		strongestInput = Mathf.Max(strongestInput, Mathf.Abs(Global.gRotBodyAngle));
		strongestInput = Mathf.Max(strongestInput, Mathf.Abs(Global.gStepArmLong));
		// Volume changes per frame, not per second, so silence to full takes 10 frames and full to
		// silence takes 20.
		if (strongestInput > 0) {
			EngineVolume += increaseStep;
			if (EngineVolume >= 1.0f) EngineVolume = 1.0f;
		}
		else {
			EngineVolume -= decreaseStep;
			if (EngineVolume < 0.0f) EngineVolume = 0.0f;
		}
		
		if (Global.fIsForward) {
			SndBackEngine.volume = 0.0f;
			SndEngine.volume = EngineVolume;
		}
		else {
			SndBackEngine.volume = EngineVolume;
			SndEngine.volume = 0.0f;
		}

		// Plays only on the rising edge, when Brake goes from zero or below to positive, so
		// holding the brake does not retrigger it.
		if(Global.Brake > 0 && prevBrake <= 0)    SndBrake.Play();
		prevBrake = Global.Brake;
	}
}
