/*
 * Mirrors the crane's control state from Global onto the on-screen dashboard. Each physics step
 * slides four picker knobs between their bottom and top markers, turns the steering wheel, shows
 * either the forward or the reverse indicator, and shrinks the pedal sprites by motor and brake
 * input. Update enables the pause button only while the game is unpaused and not finished, and
 * swaps the title sprite by train mode. Start must record the wheel angles and the original pedal
 * scales first, because FixedUpdate and SetAccelerBrake build on them.
 */
using UnityEngine;

public class csControllerUI : MonoBehaviour {
	public UISprite spriteTitle;
	public GameObject goPauseUI;
	public UIButton btnPause;
	public Transform BodyRotPicker;
	public Transform BodyRotB;
	public Transform BodyRotT;
	public Transform RopePicker;
	public Transform RopeB;
	public Transform RopeT;
	public Transform ArmRotPicker;
	public Transform ArmRotB;
	public Transform ArmRotT;
	public Transform ArmLongPicker;
	public Transform ArmLongB;
	public Transform ArmLongT;
	public Transform SteerWheel;
	public Vector3 SteerEuler;
	public GameObject TransUp;
	public GameObject TransDown;
	public Transform tAcceler;
	public Transform tBrake;
	private Vector3 originAccelScale;
	private Vector3 originBrakeScale;
	private string adstate = string.Empty;
	
	// Use this for initialization
	void Start () {
		SteerEuler = SteerWheel.eulerAngles;
		originAccelScale = tAcceler.localScale;
		originBrakeScale = tBrake.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		if(Global.gGamePaused
		   || Global.GameState == ConstValue.gsFinished) {
			btnPause.isEnabled = false;
		}
		else {
			btnPause.isEnabled = true;
		}
		if(Global.gfTrainMode) {
			spriteTitle.spriteName = "TitleBar1";
		}
		else {
			spriteTitle.spriteName = "TitleBar2";
		}
	}
	void FixedUpdate() {
		if(Global.GameState == ConstValue.gsFinished) {
			return;
		}
		
		// Each knob uses the same mapping from a control value to a height between its B and T
		// markers (see SetPickerPosition).
		SetPickerPosition(BodyRotPicker, BodyRotB.position, BodyRotT.position, Global.gRotBodyAngle);
		SetPickerPosition(RopePicker, RopeB.position, RopeT.position, Global.gStepRope);
		SetPickerPosition(ArmRotPicker, ArmRotB.position, ArmRotT.position, Global.gRotArmAngle);
		SetPickerPosition(ArmLongPicker, ArmLongB.position, ArmLongT.position, Global.gStepArmLong);
		
		//두번째 방법 : 고정하여 회전하기
		SteerEuler.z = -Global.curHandleSteer;
		
		SteerWheel.eulerAngles = SteerEuler;
		if(Global.fIsForward) {
			// SetActive is only called when the state actually differs, so an indicator already in
			// the right state is left untouched.
			if(!TransUp.activeSelf) {
				TransUp.SetActive(true);
			}
			if(TransDown.activeSelf) {
				TransDown.SetActive(false);
			}
		}
		else {
			if(TransUp.activeSelf) {
				TransUp.SetActive(false);
			}
			if(!TransDown.activeSelf) {
				TransDown.SetActive(true);
			}
		}
		
		SetAccelerBrake();
	}
	
	private void SetAccelerBrake() {
		// Scale runs from the full original size at input 0 down to 70% at input 1; for example,
		// Motor 0.5 gives 0.7 + 0.15 = 85% of the original.
		tAcceler.localScale = originAccelScale * 0.7f + 
			originAccelScale * 0.3f * (1 - Global.Motor);
		tBrake.localScale = originBrakeScale * 0.7f + 
			originBrakeScale * 0.3f * (1 - Global.Brake);
	}
	
	/// <summary>
	/// Only y is changed. A controller value of 1 puts the knob at posB.y, 0 at the midpoint, and
	/// -1 at posT.y; for example, B at y 0 and T at y 4 gives z2 = 2, so 0.5 places it at 0 + 2 - 1
	/// = 1.
	/// </summary>
	private void SetPickerPosition(Transform target, Vector3 posB, Vector3 posT, float controller) {
		float z1 = posT.y - posB.y;   //전체 이동가능 거리
		float z2 = z1 / 2.0f;		  //중간 지점
		Vector3 vec = target.position;
		vec.y = posB.y + z2 - controller * z2;
		target.position = vec;
	}
	
	/// <summary>
	/// Setting gGamePaused also makes Update disable this button until play resumes.
	/// </summary>
	private void btnPauseClick() {
		Global.gGamePaused = true;
		goPauseUI.SetActive(true);
		AdManager.showAd();
	}
	void OnGUI() {
	}
}
