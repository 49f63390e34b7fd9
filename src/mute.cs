/*
 * The mute button: a tap on this object's GUITexture toggles mute1 and sets the listener volume
 * to 0 when muted, 1 when not.
 */
using UnityEngine;

public class mute : MonoBehaviour {
	public static bool mute1;
	
	void Update () {
		if(Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition)) {
			mute1 = !mute1;
			AudioListener.volume = mute1 ? 0 : 1;
		}
	}
}
