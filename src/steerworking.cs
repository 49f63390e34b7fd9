/*
 * Runs an on-screen steering wheel controlled by one tracked touch. When a touch begins inside the
 * wheel's rectangle, its fingerId is stored, and on later frames the change in that touch's angle
 * around the wheel center is added to the static wheelAngle, clamped to ±80 degrees. Once the
 * finger lifts, the angle returns toward zero at 220 degrees per second. OnGUI draws the rotated
 * texture only while the static Shownow is true, which Start clears; the angle is exposed through
 * wheelAngle and GetAngle.
 */
using UnityEngine;

public class steerworking : MonoBehaviour
{
    public Texture2D wheelTexture;		// the texture for the wheel, doh!
    private float maximumAngle = 80.0f;	// the maximum angle the wheel can turn
    public static float wheelAngle;		// the angle the wheel is currently turned
    public float wheelSize = 128.0f;	// the size of the wheel
    private bool wheelBeingHeld;		// is the wheel being held?
    private Rect wheelPosition;			// the rect for the wheel (gui coords are flipped upside-down)
    private Vector2 wheelCenter;		// the absolute center of the wheel
    private float wheelTempAngle;		// the temporary angle the wheel is at
    public Vector2 deltaPivot = Vector2.zero;			// diplacement of the wheel from its center
    private float wheelFreeSpeed = 220.0f;	// wheel returns to normal at this speed
    public static bool Shownow;
    Vector2 touchPosition;				// the 2d position of the finger contacting
    int touchId = -1;					// the id of the touch we are tracking, so we don't get mixed up

    void Start()
    {
        Shownow = false;
        wheelBeingHeld = false;
        // GUI rectangle with y measured down from the top: its left edge is at 1/16 of the width,
        // its top at half the height, and it is a square 1/4.5 of the width.
        wheelPosition = new Rect(Screen.width / 16, Screen.height / 2, Screen.width / 4.5f, Screen.width / 4.5f);
        // The center is converted to touch coordinates, where y is measured up; for example, on
        // 1280 × 720 the rect is at (80, 360) with size 284.4, which gives a center of (222.2,
        // 217.8).
        wheelCenter = new Vector2(wheelPosition.x + wheelPosition.width * 0.5f, Screen.height - wheelPosition.y - wheelPosition.height * 0.5f);
        wheelAngle = 0.0f;
    }
    
    public float GetAngle()
    {
        return wheelAngle;
    }

    void Update()
    {
		Input.multiTouchEnabled = true;
        // loop through our touches
        if (wheelBeingHeld)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.fingerId == touchId)
                {
                    touchPosition = touch.position;
                    // if our finger is lifted from the screen, let go of the wheel
                    if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                        wheelBeingHeld = false;
                }
            }
            // Vector2.Angle is unsigned, 0 to 180 degrees from straight up, so the side of the
            // center decides the sign below.
            float difference = Vector2.Angle(Vector2.up, touchPosition - wheelCenter);
            // Within 20 pixels of the center the angle swings sharply, so such positions leave the
            // wheel unchanged, though wheelTempAngle still updates.
            if (Vector2.Distance(touchPosition, wheelCenter) > 20)
            {
                // Only the change since the last frame is applied: moving from 30 to 40 degrees on
                // the right side lowers wheelAngle by 10, and on the left side it raises it by 10.
                if (touchPosition.x > wheelCenter.x)
                    wheelAngle -= difference - wheelTempAngle;
                else
                    wheelAngle += difference - wheelTempAngle;
            }
            // limit the angle (stop the wheel from turning far too much)
            if (wheelAngle > maximumAngle)
                wheelAngle = maximumAngle;
            else if (wheelAngle < -maximumAngle)
                wheelAngle = -maximumAngle;
            // Saved so that the next frame's change is measured from this one.
            wheelTempAngle = difference;
        }
        else
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began) // we are pressing the screen/clicking
                {
                    // Touch y grows upward while the GUI rect's y grows downward, so y is flipped
                    // before the test.
                    if (wheelPosition.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)))
                    {
                        // yes, our finger is on the wheel, so let it spin!
                        wheelBeingHeld = true;

                        // get the difference of the touch and the wheel pivot points
                        wheelTempAngle = Vector2.Angle(Vector2.up, touch.position - wheelCenter);

                        // store the touch id, so we don't get it mixed up when there are multiple touches
                        touchId = touch.fingerId;
                    }
                }
            }
            // our finger isn't on the wheel, so bring it back to the center
            if (!Mathf.Approximately(0.0f, wheelAngle))	// cancel out approximations of zero
            {
                // get the speed of the wheel
                float wheelDeltaSpeed = wheelFreeSpeed * Time.deltaTime;
                // if the wheel is about to go past her destination then just cap it
                if (Mathf.Abs(wheelDeltaSpeed) > Mathf.Abs(wheelAngle))
                {
                    // Snaps to zero when one step would pass it: at 60 fps a step is 220 × 0.0167
                    // ≈ 3.7 degrees, so 2 degrees snaps to 0 while 10 becomes 6.3.
                    wheelAngle = 0.0f;
                    return;
                }
                // if the angle of the wheel is a positive number, subtract, else add
                if (wheelAngle > 0.0f)
                    wheelAngle -= wheelDeltaSpeed;
                else
                    wheelAngle += wheelDeltaSpeed;
            }
        }
    }

    void OnGUI()
    {
        if (Shownow == true)
        {
            // Saved so the rotation applies only to the wheel and not to GUI drawn later.
            Matrix4x4 matrixBackup = GUI.matrix;

            // GUI y points down, so a positive angle turns clockwise on screen; negating it makes
            // a positive wheelAngle turn the texture counterclockwise about its center shifted by
            // deltaPivot.
            GUIUtility.RotateAroundPivot(-wheelAngle, wheelPosition.center + deltaPivot);
            GUI.DrawTexture(wheelPosition, wheelTexture);

            // undo transformations we made, doh!
            GUI.matrix = matrixBackup;
        }
    }
}
