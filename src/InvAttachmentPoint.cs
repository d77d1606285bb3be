using UnityEngine;

/// <summary>
/// When added to a game object, will create a visual child object when instructed by the inventory system.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvBaseItem.Slot slot;

	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Attach the specified game object, destroying any previous object attached here.
	/// In the inventory demo, this function is called by InvEquipment to update the visual appearance of the player.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// Passing the same prefab again keeps the current child.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;
			// A null prefab only removes the current child.
			if (mChild != null) Destroy(mChild);

			if (mPrefab != null)
			{
				Transform t = transform;
				mChild = Instantiate(mPrefab, t.position, t.rotation) as GameObject;
				Transform tc = mChild.transform;
				// The child is parented first, then its local values are reset, so it sits exactly
				// on this point and moves with it.
				tc.parent = t;
				tc.localPosition = Vector3.zero;
				tc.localRotation = Quaternion.identity;
				tc.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
