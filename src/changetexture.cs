/*
 * Implements an on-screen gear lever made of two GUITexture elements: gearset is the track, and
 * gear is the knob that Start adds. Start sizes both from Screen.width and picks the knob texture
 * by JControlledCar.currentlevel. Update watches every touch over the track. On a vertical drag of
 * 2 pixels or more from where the touch began, it snaps the knob to the lower or upper position
 * and sets the static swipegear flag to match.
 */
using UnityEngine;

public class changetexture : MonoBehaviour {
    public GameObject gear;
    public GUITexture gearset;
    bool isclicked, isdown, isright, isup;
    public static bool park;
    static bool yesornot;
    /// <summary>
    /// Public and static. It is true while the knob is in the lower position and is reset to false
    /// in Start, so each scene begins with the knob up.
    /// </summary>
    public static bool swipegear = false;

    /// <summary>
    /// pos1 is where the last touch on the track began and is the reference for every later Moved
    /// check; pos2 is where that touch ended.
    /// </summary>
    Vector2 pos1 = new Vector2(0, 0);
    Vector2 pos2 = new Vector2(0, 0);
    void Start()
    {
        Input.multiTouchEnabled = true;
        // Levels 3 and 9 get the bup1 knob image; every other level gets bup.
        if (JControlledCar.currentlevel != 3 && JControlledCar.currentlevel != 9)
        {
            gear.AddComponent<GUITexture>().texture = Resources.Load("bup") as Texture2D;
        }
        else
        {
            gear.AddComponent<GUITexture>().texture = Resources.Load("bup1") as Texture2D;
        }
        // On a screen 1400 px wide, the track is at x 40, y 0, with width 70 and height 200. The
        // int divisions truncate; the division by 7f does not.
        gearset.pixelInset = new Rect(Screen.width / 35, 0, Screen.width / 20, Screen.width / 7f);

        // The knob starts in the upper position. For that track it is at x about 1.6 and y about
        // 133.3, with a size of 140 by 93.
        gear.guiTexture.pixelInset = new Rect((gearset.pixelInset.width / 45.0f), (gearset.pixelInset.height / 1.5f), Screen.width / 10, Screen.width / 15);
        swipegear = false;
        park = false;
    }
    // Update is called once per frame

    void Update()
    {
        if (Input.touches.Length > 0)
        {
            for (int i = 0; i < Input.touchCount; ++i)
            {
                if (gearset.guiTexture.HitTest(Input.GetTouch(i).position))
                {
                    if (Input.GetTouch(i).phase == TouchPhase.Began)
                    {
                        pos1 = Input.GetTouch(i).position;
                    }
                    if (Input.GetTouch(i).phase == TouchPhase.Ended)
                    {
                        pos2 = Input.GetTouch(i).position;
                    }

                    if (Input.GetTouch(i).phase == TouchPhase.Moved)
                    {

                        // Touch y grows upward, so a positive difference means a drag down. With a
                        // track 200 high, the knob moves to y about -22.2.
                        if (pos1.y - Input.GetTouch(i).position.y >= 2.0f)
                        {

                            gear.guiTexture.pixelInset = new Rect(gear.guiTexture.pixelInset.x, -(gearset.guiTexture.pixelInset.height / 9.0f), Screen.width / 10, Screen.width / 15);
                            isdown = true;
                            isup = false;
                            swipegear = true;

                        }
                        // A drag up of 2 pixels or more returns the knob to height / 1.5, the spot
                        // Start used, and clears swipegear.
                        if (pos1.y - Input.GetTouch(i).position.y <= -2.0f)
                        {
                            gear.guiTexture.pixelInset = new Rect(gear.guiTexture.pixelInset.x, (gearset.guiTexture.pixelInset.height / 1.5f), Screen.width / 10, Screen.width / 15);
                            isup = true;
                            isdown = false;
                            swipegear = false;
                        }
                    }
                }
            }
        }
        if (pos1.y - pos2.y >= gearset.guiTexture.pixelInset.height / 6.0f)
        {
        }
        else if (pos1.y - pos2.y <= gearset.guiTexture.pixelInset.height / 6.0f)
        {
        }
    }

    void OnMouseDown()
    {

    }

    void OnMouseUp()
    {

    }
    void OnGUI()
    {

    }
}
