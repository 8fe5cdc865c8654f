using UnityEngine;

/// <summary>
/// Script used to parent the item's game object to the specified transform when it's equipped.
/// This script would be attached to, for example, a "Bip001 Head" game object in a 3D model.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvBaseItem.Slot slot;

	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Attaching the same prefab again keeps the current child. A different prefab replaces it, and
	/// null destroys it without creating a new one.
	/// </summary>
	public GameObject Attach (GameObject prefab)
	{
        if (mPrefab != prefab)
        {
            mPrefab = prefab;

            if (mChild != null)
                Destroy(mChild);

            if (mPrefab != null)
            {
                Transform trans = transform;
                mChild = Instantiate(mPrefab, trans.position, trans.rotation) as GameObject;
                Transform t = mChild.transform;
                // The child is parented first and then reset to the point's local origin with no
                // rotation and unit scale, so it follows the attach point whatever its spawn pose.
                t.parent = trans;
                t.localPosition = Vector3.zero;
                t.localRotation = Quaternion.identity;
                t.localScale = Vector3.one;
            }
        }
		return mChild;
	}
}
