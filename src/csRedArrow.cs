using UnityEngine;

public class csRedArrow : MonoBehaviour {
	public Transform target;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Aims again every frame, so it follows a moving target.
		transform.LookAt(target);
	}
}
