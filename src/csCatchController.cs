/*
 * Each frame it zeroes this object's x rotation and, unless the game has finished, calls SetLive
 * on the catch effect once the hook assembly tilts at least the catchable angle away from this
 * object's up direction.
 */
using UnityEngine;

public class csCatchController : MonoBehaviour {
    public csCatchEffect CatchScript;
	public Transform StartRope;
	public Transform StartTargetPos;

	public Transform MiddleRope;
	public Transform MiddleTargetPos;

	public Transform HookAndRope;
	public Transform HookAndRopeTargetPos;

	public Transform Hook;
	public Transform HookTargetPos;
	
	
	private Rect touchArea;
	
	
	private float CatchingTime;
	private float MaxTime = 5.0f;
	private bool fCatching;
	// Use this for initialization
	void Start () {
		touchArea = new Rect(Screen.width*0.45f, 0f, Screen.width*0.1f, Screen.height*0.1f);
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 rot = transform.eulerAngles;
		rot.x = 0;
		transform.eulerAngles = rot;

		if(Global.GameState == ConstValue.gsFinished)
			return;
	
	if (Vector3.Angle(transform.up, HookAndRope.up) >= ConstValue.cCatchalbleAngle)
	{
            CatchScript.SetLive();							
	}
	}
	
	Vector2 ScreenToGUIPoint(Vector2 input)
	{
		// Flips y from screen space, where the origin is at the bottom, to GUI space, where it is
		// at the top. With a height of 600, a y of 100 maps to 500.
		return new Vector2(input.x, Interpolate( input.y, Screen.height, 0, 0, Screen.height));
	}
	
	float Interpolate(float xVar, float xMin, float xMax, float yMin, float yMax)
	{
		return (((xVar-xMin)/(xMax-xMin))*(yMax-yMin)+yMin);
	}
	
	void OnGUI()
	{
		
	}
}
