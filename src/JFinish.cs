/*
 * Marks the finish; Target gives its world position for the direction arrow.
 */
using UnityEngine;

public class JFinish : MonoBehaviour {

	public Vector3 Target()
	{
		return transform.position;
	}
}
