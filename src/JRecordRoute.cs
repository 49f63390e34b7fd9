/*
 * Logs the car's pose, velocity, controls and gear every physics step; each entry's stamp is its
 * index, which the ghost cars replay from.
 */
using UnityEngine;
using System.Collections.Generic;

public class JRecordRoute : MonoBehaviour {
	public JCar car;
	private List<JCarPoint> history = new List<JCarPoint>();
	
	void FixedUpdate () {
		JCarPoint log = new JCarPoint();
		log.pos = car.transform.localPosition;
		log.rot = car.transform.localRotation;
		log.vel = car.rigidbody.velocity;
		log.steer = car.Steer;
		log.accel = car.Accel;
		log.gear = car.CurrentGear;
		history.Add(log);
	}
	
	/// <summary>
	/// The stamp the next record gets.
	/// </summary>
	public int GetPos()
	{
		return history.Count;
	}
	
	public bool IsValid(int stamp)
	{
		return stamp >= 0 && stamp < history.Count;
	}
	
	public JCarPoint GetHistory(int stamp)
	{
		return history[stamp];
	}
}
