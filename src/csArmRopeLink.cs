using UnityEngine;

public class csArmRopeLink : MonoBehaviour {
	public Transform Rope;
	public Transform EndPos;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Each frame the rope aims at EndPos and takes the gap between them as its z scale.
		float length = Vector3.Distance(Rope.position, EndPos.position);
		Rope.LookAt(EndPos);
		Rope.localScale = new Vector3(Rope.localScale.x, Rope.localScale.y, length);
	}
}
