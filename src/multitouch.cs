/*
 * The pedals: each frame accelG and deAccelG tell whether a live touch is on the accelerator or
 * the brake. controls is this root object; it starts hidden and JControlledCar shows it once the
 * vehicle has landed.
 */
using UnityEngine;

public class multitouch : MonoBehaviour {
	public GUITexture accelerator;
	public GUITexture brake;
	
	public static bool accelG;
	public static bool deAccelG;
	public static GameObject controls;
	
	void Awake () {
		controls = gameObject;
		accelG = false;
		deAccelG = false;
		gameObject.SetActive(false);
	}
	
	void Update () {
		bool acc = false;
		bool brk = false;
		foreach(Touch touch in Input.touches) {
			if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
				continue;
			}
			if(accelerator.HitTest(touch.position)) {
				acc = true;
			}
			if(brake.HitTest(touch.position)) {
				brk = true;
			}
		}
		accelG = acc;
		deAccelG = brk;
	}
}
