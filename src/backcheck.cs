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
		if(frontcheck.IsVehicle(other)) {
			isback = true;
		}
	}
	
	void OnTriggerExit (Collider other) {
		if(frontcheck.IsVehicle(other)) {
			isback = false;
		}
	}
}
