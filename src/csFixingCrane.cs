/*
 * Keyboard adjustment of the crane's height. Holding U raises UnderBoard by UnderboardStep each
 * frame. Holding J lowers it, but when that would take its world y below zero, it raises Crane
 * instead.
 */
using UnityEngine;

public class csFixingCrane : MonoBehaviour {
	public Transform UnderBoard;
	public Transform Crane;
	public float UnderboardStep = 0.001f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.U)) {
			UnderBoard.localPosition = new Vector3( UnderBoard.localPosition.x,
													UnderBoard.localPosition.y + UnderboardStep,
													UnderBoard.localPosition.z );
		}
		else if(Input.GetKey(KeyCode.J)) {
			// The test uses world y while the move uses local y. For example, with step 0.001 and
			// the board at world y 0.0005, the Crane is lifted instead.
			if(UnderBoard.position.y - UnderboardStep < 0.0f) {
				Crane.localPosition = new Vector3( Crane.localPosition.x,
													Crane.localPosition.y + UnderboardStep,
													Crane.localPosition.z );
			}
			else{
				UnderBoard.localPosition = new Vector3( UnderBoard.localPosition.x,
													UnderBoard.localPosition.y - UnderboardStep,
													UnderBoard.localPosition.z );
			}
		}
	}
	void OnCollisionEnter(Collision other) {
		
	}
}
