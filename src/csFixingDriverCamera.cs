using UnityEngine;

public class csFixingDriverCamera : MonoBehaviour {
	public Transform TargetPos;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The camera follows the target's position and heading at a fixed 3.3 height and 17 degree
		// downward pitch, with no roll.
		Vector3 pos = TargetPos.position;
		pos.y = 3.3f;
		Vector3 rot = TargetPos.eulerAngles;
		rot.x = 17;
		rot.z = 0;
		transform.eulerAngles = rot;
		transform.position = pos;

	}
}
