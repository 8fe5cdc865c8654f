using UnityEngine;

public class csUnderArmSet : MonoBehaviour {

	public Transform UArm1;
	public Transform UArm2;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The two arms face each other; both are recomputed every frame.
		UArm1.LookAt(UArm2);
        UArm2.LookAt(UArm1);
	}
}
