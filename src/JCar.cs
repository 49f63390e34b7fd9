/*
 * Base of the player's car and the ghost cars: holds the wheels, the drive layout and the gears.
 * HandleMotor steers the front wheels, gives the driven wheels torque from accel and the current
 * gear, brakes all wheels while accel is 0, and adds the distance moved to the odometer. The
 * gauges read the engine RPM, the speed in km/h and the total distance from here.
 */
using UnityEngine;

/// <summary>
/// One wheel: its collider and whether it is a front (true) or back wheel.
/// </summary>
[System.Serializable]
public class WheelData
{
	public WheelCollider col;
	public bool front;
}

public class JCar : MonoBehaviour
{
	public WheelData[] wheels;
	public JWheelType wheelDrive = JWheelType.Back;
	public GameObject checkForActive;
	
	/// <summary>
	/// Index 0 is reverse (negative), the rest are the forward gears.
	/// </summary>
	public float[] gearRatios = { -3.2f, 3.4f, 2.1f, 1.5f, 1.1f, 0.9f };
	public float finalDrive = 3.5f;
	public float torque = 20f;
	public float brakeTorque = 50f;
	public float maxSteerAngle = 30f;
	public float idleRPM = 800f;
	
	private int currentGear = 1;
	private float steer;
	private float accel;
	private float totalDistance;
	private Vector3 lastPos;
	private bool hasLastPos;
	
	public int CurrentGear {
		get { return currentGear; }
	}
	
	public float Steer {
		get { return steer; }
	}
	
	public float Accel {
		get { return accel; }
	}
	
	public float TotalDistance {
		get { return totalDistance; }
	}
	
	/// <summary>
	/// Speed of the body in km/h.
	/// </summary>
	public float CurrentSpeed {
		get { return rigidbody.velocity.magnitude * 3.6f; }
	}
	
	public bool MotorRunning {
		get { return enabled; }
	}
	
	/// <summary>
	/// Mean rpm of the driven wheels times the gear and final drive ratios, never under idleRPM.
	/// </summary>
	public float MotorRPM {
		get {
			float sum = 0f;
			int count = 0;
			foreach(WheelData wd in wheels) {
				if(IsDriven(wd)) {
					sum += wd.col.rpm;
					count++;
				}
			}
			float rpm = Mathf.Abs(sum / count);
			rpm = rpm * Mathf.Abs(gearRatios[currentGear]) * finalDrive;
			return Mathf.Max(rpm, idleRPM);
		}
	}
	
	public void ShiftUp()
	{
		if(currentGear < gearRatios.Length - 1) {
			currentGear++;
		}
	}
	
	public void ShiftDown()
	{
		if(currentGear > 0) {
			currentGear--;
		}
	}
	
	public void HandleMotor(float steer, float accel)
	{
		this.steer = steer;
		this.accel = accel;
		
		Vector3 pos = transform.position;
		if(hasLastPos) {
			totalDistance += Vector3.Distance(pos, lastPos);
		}
		lastPos = pos;
		hasLastPos = true;
		
		float motor = accel * torque * gearRatios[currentGear];
		foreach(WheelData wd in wheels) {
			WheelCollider wc = wd.col;
			if(wd.front) {
				wc.steerAngle = steer * maxSteerAngle;
			}
			wc.motorTorque = IsDriven(wd) ? motor : 0f;
			wc.brakeTorque = accel == 0 ? brakeTorque : 0f;
		}
	}
	
	private bool IsDriven(WheelData wd)
	{
		switch(wheelDrive) {
		case JWheelType.Front: return wd.front;
		case JWheelType.Back: return !wd.front;
		default: return true;
		}
	}
}
