/*
 * Points an arrow at the finish target in the horizontal plane, relative to the car's heading, and
 * does nothing within about 0.32 units.
 */
using UnityEngine;

public class JShowDirection : MonoBehaviour {
	public JFinish finish;
	
	public JCar car;

	void Update () {
		Vector3 target = finish.Target() - car.transform.position;
		target.y = 0;
		if(target.sqrMagnitude < 0.1f) {
			return;
		}
		transform.rotation = Quaternion.LookRotation(target)*Quaternion.Inverse(car.transform.rotation);
	}
}
