/*
 * Keeps the shadow 3.94 above its parent, looking straight down along the parent's heading.
 */
using UnityEngine;

public class BlobShadowController : MonoBehaviour {
	void Update () {
		transform.position = transform.parent.position + Vector3.up * 3.94f;
		transform.rotation = Quaternion.LookRotation (-Vector3.up, transform.parent.forward);
	}
}
