using UnityEngine;

/// <summary>
/// Attach this script to a child for the purpose of equipping items in this slot.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	/// <summary>
	/// Equipment slot identifier. Items can only be worn if their slot matches.
	/// </summary>

	public InvBaseItem.Slot slot;

	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Attach a new child object to this inventory slot.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// Attaching the same prefab again keeps the current child and returns it.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			// Any previous child is destroyed, so passing null just empties the slot.
			if (mChild != null) Destroy(mChild);

			if (mPrefab != null)
			{
				Transform t = transform;
				mChild = Instantiate(mPrefab, t.position, t.rotation) as GameObject;
				Transform m = mChild.transform;
				// Once parented, the local transform is reset so the item sits exactly at this
				// point at unit scale.
				m.parent = t;
				m.localPosition = Vector3.zero;
				m.localRotation = Quaternion.identity;
				m.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
