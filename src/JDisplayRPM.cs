/*
 * Eases a needle about y, 20% per frame, toward the engine RPM times factor, or toward zero while
 * the motor is off.
 */
using UnityEngine;

public class JDisplayRPM : MonoBehaviour {
	public JCar car;
	private float reading;
	public float factor = 0.0372f; 
	
	void Start () {
	
	}
	
	void Update () {
		
		reading = 0.8f*reading + 0.2f*(car.MotorRunning ? car.MotorRPM*factor : 0);
		transform.localRotation = Quaternion.Euler(0, reading, 0);
	}
}
