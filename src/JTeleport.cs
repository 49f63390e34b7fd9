/*
 * Moves any rigidbody entering the trigger to dest horizontally, keeping its own height plus 0.1.
 */
using UnityEngine;

public class JTeleport : MonoBehaviour {
	public Transform dest;

	void OnTriggerEnter(Collider colInfo)
	{
		Vector3 pos = dest.position;
		pos.y = colInfo.attachedRigidbody.transform.position.y + 0.1f;
		colInfo.attachedRigidbody.transform.position = pos;
	}
}
