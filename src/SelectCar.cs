/*
 * Browses the flight types on the selection screen: a tap on next or previous moves clickCount
 * between 0 and 4 (types 1.x to 5.x).
 */
using UnityEngine;

public class SelectCar : MonoBehaviour {
	public static int clickCount;
	public GUITexture next;
	public GUITexture previous;
	
	void Update () {
		if(Input.GetMouseButtonDown(0)) {
			if(next.HitTest(Input.mousePosition) && clickCount < 4) {
				clickCount++;
			}
			if(previous.HitTest(Input.mousePosition) && clickCount > 0) {
				clickCount--;
			}
		}
	}
}
