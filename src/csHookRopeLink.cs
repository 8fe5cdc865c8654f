/*
 * Keeps two rope pieces stretched from their own positions to their targets. Each piece turns
 * toward its target and takes the distance as its z scale; for example, 2.5 units gives (1, 1,
 * 2.5).
 */
using UnityEngine;

public class csHookRopeLink : MonoBehaviour {

	public Transform Rope1;
	public Transform Rope2;
	
	public Transform TargetPos1;
	public Transform TargetPos2;
	
	public Transform CenterOfMass;
	
	// Use this for initialization
	void Start () {
		rigidbody.centerOfMass = CenterOfMass.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		float dist1 = Vector3.Distance(Rope1.position, TargetPos1.position);
		Rope1.LookAt(TargetPos1);
		Rope1.localScale = new Vector3(1f, 1f, dist1);
		
		float dist2 = Vector3.Distance(Rope2.position, TargetPos2.position);
		Rope2.LookAt(TargetPos2);
		Rope2.localScale = new Vector3(1f, 1f, dist2);
	}
}
