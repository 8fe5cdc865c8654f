using UnityEngine;

/// <summary>
/// Its trigger handler is empty, so colliders entering it cause nothing.
/// </summary>
public class csRubbish : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}
    void OnTriggerEnter(Collider other)
    {
    }
}
