using UnityEngine;

/// <summary>
/// This script should be attached to empty points of interest on your character.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvBaseItem.Slot slot;

	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Attach the specified item to the game object.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// Passing the same prefab again keeps the current child. A different prefab or null
		// destroys the old child first.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			if (mChild != null)
			{
				Destroy(mChild);
			}

            if (mPrefab != null)
            {
				Transform t = transform;
				mChild = Instantiate(mPrefab, t.position, t.rotation) as GameObject;
                Transform ct = mChild.transform;
                // The child is parented, then reset locally, so it sits exactly on this point at
                // unit scale.
                ct.parent = t;
                ct.localPosition = Vector3.zero;
				ct.localRotation = Quaternion.identity;
				ct.localScale = Vector3.one;
            }
		}
		return mChild;
	}
}
