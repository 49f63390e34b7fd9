/*
 * The parking spot's back trigger zone: isback is true while the vehicle is inside it.
 */
using UnityEngine;

public class backcheck : MonoBehaviour {
	public static bool isback;
	
	void Awake () {
		isback = false;
	}
	
	void OnTriggerEnter (Collider other) {
		if(IsVehicle(other)) {
			isback = true;
		}
	}
	
	void OnTriggerExit (Collider other) {
		if(IsVehicle(other)) {
			isback = false;
		}
	}
	
	bool IsVehicle (Collider other) {
		return other.attachedRigidbody != null && other.attachedRigidbody.GetComponent<JControlledCar>() != null;
	}
}
