using UnityEngine;

/// <summary>
/// Empty component; contains no logic.
/// </summary>
public class csConstValue : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
