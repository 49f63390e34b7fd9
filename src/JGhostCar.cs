/*
 * Replays a recorded stretch of a route. Activate places the ghost at the start stamp, or destroys
 * it when the stamp is invalid. Each physics step then copies the next logged pose, velocity and
 * controls.
 */
using UnityEngine;

public class JGhostCar : JCar {
	public JRecordRoute playback;
	public int playbackPos;
	public int endPos;
	
	public void Activate(int startStamp, int endStamp)
	{
		playbackPos = startStamp;
		endPos = endStamp;
		if(playback.IsValid(playbackPos))
		{
			JCarPoint log = playback.GetHistory(playbackPos);
			transform.localPosition = log.pos;
			transform.localRotation = log.rot;
			gameObject.SetActiveRecursively(true);
		}
		else
		{
			Destroy(gameObject);
		}
	}

	void FixedUpdate () {
		
		if(playback == null)
		{
			return;
		}
		float accel = 0f, steer = 0f;
		int gear = CurrentGear;
		// The end stamp itself is still replayed; the ghost removes itself on the step after it.
		if(playbackPos > endPos) {
			Destroy(gameObject);
			return;
		}
		JCarPoint log = playback.GetHistory(playbackPos++);
		steer = log.steer;
		accel = log.accel;
		gear = log.gear;
		transform.localPosition = log.pos;
		transform.localRotation = log.rot;
		rigidbody.velocity = log.vel;
		// Only one shift is made per step, so a logged jump of two gears takes two steps to match.
		if(gear > CurrentGear) {
			ShiftUp();
		} else if(gear < CurrentGear) {
			ShiftDown();
		}
		HandleMotor(steer, accel);
	}
}
