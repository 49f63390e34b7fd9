/*
 * Turns a gauge needle to show the drive layout, easing it 20% per frame toward 0 for front,
 * factor for all, or twice factor for back.
 */
using UnityEngine;

public class JDisplayDrive : MonoBehaviour {
	public JCar car;
	private float reading;
	public float factor = 51; 
	
	void Start () {
	
	}
	
	void Update () {
		int index = 0;
		switch(car.wheelDrive)
		{
		case JWheelType.Front: index = 0; break;
		case JWheelType.Back: index = 2; break;
		case JWheelType.All: index = 1; break;
		}
		reading = 0.8f*reading + 0.2f*index*factor;
		transform.localRotation = Quaternion.Euler(reading, 0, 0);
	}
}
