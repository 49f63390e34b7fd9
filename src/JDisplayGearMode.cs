/*
 * Eases a needle 20% per frame toward 0 degrees in automatic, or toward factor (35 by default) in
 * manual.
 */
using UnityEngine;

public class JDisplayGearMode : MonoBehaviour {
	public JControlledCar car;
	private float reading;
	public float factor = 35;
	
	void Start () {
	
	}
	
	void Update () {
		reading = 0.8f*reading + 0.2f*(car.automatic ? 0 : 1)*factor;
		transform.localRotation = Quaternion.Euler(reading, 0, 0);
	}
}
