/*
 * Moves a gear-knob GUITexture between positions through swipes that start on this object.
 * OnMouseDown records the press point in both pos1 and pos2, OnMouseUp records the release point
 * in pos2, and every frame Update compares the two against an 80 pixel threshold. The up position
 * blocks sideways moves, and the right position blocks vertical ones.
 */
using UnityEngine;

public class swipe:MonoBehaviour {

	public GUITexture gear;
	bool isclicked;
	Vector2 pos1;
	Vector2 pos2;
	bool isdown;
	bool isright;
	bool isup;
	void Awake()
	{
		gear.pixelInset = new Rect (0, -gear.pixelInset.height + 0.1f, Screen.width/10, Screen.width/10);
	}

	void Update () {
        // pos1 and pos2 keep their values after release, so the matching move is reapplied every
        // frame until the next press sets both to the same point.
        if (pos1.x - pos2.x > 80 && !isup)
        {
            print("left swipe");
            gear.pixelInset = new Rect (-gear.pixelInset.height/18f, -gear.pixelInset.height/1.5f, Screen.width/10, Screen.width/10);
            isright = false;
        }
        if (pos1.x - pos2.x < -80 && !isup)
        {
            print("right");
            // The inset height stays Screen.width / 10 after Awake, so at 1280 pixels wide it is
            // 128, and a right swipe sets x to 128 and y to −85.3.
            gear.pixelInset = new Rect (gear.pixelInset.height/1f, -gear.pixelInset.height/1.5f, Screen.width/10, Screen.width/10);
            isright = true;
        }
		if (pos1.y - pos2.y > 80 && !isright) {
			print ("down swipe");
			gear.pixelInset = new Rect (0, -gear.pixelInset.height / 1.5f, Screen.width / 10, Screen.width / 10);
			isdown = true;
			isup=false;
		}
		if (pos1.y - pos2.y < -80 && !isright) {
			print ("up");
			gear.pixelInset = new Rect (0, gear.pixelInset.height / 1f, Screen.width / 10, Screen.width / 10);
			isup = true;
			isdown=false;
		}
        print(" isdown "+isdown +" isup "+isup+" isright "+isright);
	}

	void OnMouseDown()
	{
		isclicked=true;
		pos1 = Input.mousePosition;
		// Setting both points equal clears the previous swipe, so nothing moves while the press is
		// held.
		pos2 = Input.mousePosition;


	}
	void OnMouseUp()
	{
		isclicked = false;
		pos2 = Input.mousePosition;

	}
}
