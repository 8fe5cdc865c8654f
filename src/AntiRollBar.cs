/*
 * Acts as an anti-roll bar between two wheels: each physics step it measures how far each wheel's
 * suspension is extended and pushes the two sides in opposite directions in proportion to the
 * difference, resisting body roll.
 */
using UnityEngine;


public class AntiRollBar : MonoBehaviour {
	public Transform WheelL;
	public Transform WheelR;
	public float AntiRollForce = 0f;
	private WheelCollider WheelLCollider = null;
	private WheelCollider WheelRCollider = null;
	
	void Start()
	{
		WheelLCollider = WheelL.collider as WheelCollider;
		WheelRCollider = WheelR.collider as WheelCollider;
	}
	
	void Update()
	{
	}
	
	void FixedUpdate()
	{
		WheelHit hit;
		float travelL = 1.0f;
		float travelR = 1.0f;
		
		
		bool groundedL = WheelLCollider.GetGroundHit(out hit );
		// Travel runs from 0 when fully compressed to 1 when fully extended, and an airborne wheel
		// keeps 1. For example, a hit 0.6 below the wheel with radius 0.4 and distance 0.4 gives
		// 0.5.
		if( groundedL )
			travelL = ( -WheelL.InverseTransformPoint( hit.point ).y - WheelLCollider.radius ) / WheelLCollider.suspensionDistance;
		
		bool groundedR = WheelRCollider.GetGroundHit(out hit );
		if( groundedR )
			travelR = ( -WheelR.InverseTransformPoint( hit.point ).y - WheelRCollider.radius ) / WheelRCollider.suspensionDistance;
		
		float antiRollForce = ( travelL - travelR ) * AntiRollForce;
		if( groundedL )
			rigidbody.AddForceAtPosition( WheelL.up * -antiRollForce, WheelL.position );
		
		if( groundedR )
			rigidbody.AddForceAtPosition( WheelR.up * antiRollForce, WheelR.position );
	}
}
