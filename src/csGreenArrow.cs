using UnityEngine;
using System;

public class csGreenArrow : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Global.gCrateList.Count <= 0)
			return;
		
		// Always aims at the first crate in the list. An empty list leaves the arrow facing where
		// it last pointed.
		GameObject target = (GameObject)Global.gCrateList[0];
		transform.LookAt(target.transform);
	}
}
