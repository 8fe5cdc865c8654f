/*
 * On scene start, loads the saved user record, then spawns the floor, the target positions and a
 * crane set. The crane set depends on the record's NoAds value: at or below zero spawns the ad
 * version at the origin, otherwise the other set at x=20.
 */
using UnityEngine;

public class LoingGame : MonoBehaviour {

	private bool fLoaded;
	// Use this for initialization
	void Start () {
		// Must run before the NoAds check below, which reads Global.UserData.
		Global.LoadData();
		fLoaded = true;

		Instantiate (Resources.Load("Building/BaseFloor"), Vector3.zero, Quaternion.identity);

		Instantiate (Resources.Load("Building/TargetPoses"), Vector3.zero, Quaternion.identity);

		if(Global.UserData.NoAds <= 0)
		{
			Instantiate (Resources.Load("CraneSet/AdCraneSet"), Vector3.zero, Quaternion.identity);
		}else{
			Instantiate (Resources.Load("CraneSet/CraneSet"),new Vector3(20,0,0), Quaternion.identity);
		}

	}
	
	// Update is called once per frame
	void Update () {


	}
}
