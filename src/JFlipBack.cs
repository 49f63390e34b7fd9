/*
 * When R is pressed, stops the body and rights it: pitch and roll are zeroed, yaw is kept and
 * nudged by 5 degrees times the horizontal axis, and the car is lifted one unit.
 */
using UnityEngine;

public class JFlipBack : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
		if(Input.GetKeyDown("r")){
			rigidbody.velocity = new Vector3(0,0,0);
			Vector3 fixRot = transform.localRotation.eulerAngles;
			fixRot.x = 0;
			fixRot.y = Mathf.Repeat(fixRot.y + Input.GetAxis("Horizontal")*5f, 360f);
			fixRot.z = 0;
			
			transform.localRotation = Quaternion.Euler(fixRot);
			transform.localPosition = transform.localPosition + Vector3.up;
		}
	}
}
