/*
 * The parking spot's front trigger zone: isfront is true while the vehicle is inside it.
 */
using UnityEngine;

public class frontcheck : MonoBehaviour {
	public static bool isfront;
	
	void Awake () {
		isfront = false;
	}
	
	void OnTriggerEnter (Collider other) {
		if(IsVehicle(other)) {
			isfront = true;
		}
	}
	
	void OnTriggerExit (Collider other) {
		if(IsVehicle(other)) {
			isfront = false;
		}
	}
	
	/// <summary>
	/// The vehicle: a collider whose rigidbody holds a JControlledCar; backcheck asks the same.
	/// </summary>
	public static bool IsVehicle (Collider other) {
		return other.attachedRigidbody != null && other.attachedRigidbody.GetComponent<JControlledCar>() != null;
	}
}
