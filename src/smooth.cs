/*
 * Positions a camera on the physics step. In modes 1 and 2 it eases an offset toward a fixed
 * vector, lerps toward the target plus that offset and turns toward the target; in any other mode
 * it copies the driver pose that JControlledCar publishes. Start selects mode 1, starts the
 * countdown through ResetTimer and runs wait, which holds the smoothing low for the first five
 * seconds. OnGUI writes a minutes:seconds readout on every GUI pass, measured from the static
 * startTime.
 */
using UnityEngine;
using System.Collections;

public class smooth : MonoBehaviour
{
	public Transform player;
	public Vector3 relCameraPos;
    private float relCameraPosMag;
    private Vector3 newPos;
    private int camviewvalue;
    private Vector3 camview1;
    private Vector3 driverposition;
    private Quaternion driverot;
    public static float startTime, restSeconds;
    public static int roundedRestSeconds;
    int displaySeconds;
    int displayMinutes;
    int countDownSeconds;
    string text;
    public Font myFont;
    public float smooth1 = 6.0f;
    
    public static bool isnotReset=true;
	//---------------------Player object intialization----------------
    void Start()
    {
        camviewvalue = 1;
        StartCoroutine(wait(5));
        
        
        ResetTimer();
    }
    IEnumerator wait(float sec)
    {
        // The coroutine runs up to its first yield inside StartCoroutine, so the low value applies
        // from Start onward; after five seconds it returns to 6.
        smooth1 = 1.2f;
        yield return new WaitForSeconds(sec);
        smooth1 = 6f;
    }

    //Same with Updatefunction except for Rigidbody updates(Fixed) and it affects in performance.Smoothless is better
    void FixedUpdate ()
    {
        driverposition = JControlledCar.drivepos;
        driverot = JControlledCar.driverrotation;
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so the fractions below are
        // per physics step, for example 6 × 0.02 = 0.12.
        if (camviewvalue == 1)
        {
            camview1 = new Vector3(5.0f, 16f, 45);
            relCameraPos = Vector3.Lerp(relCameraPos, camview1, 0.5f * Time.deltaTime);
            transform.position = Vector3.Lerp(transform.position, newPos, smooth1 * Time.deltaTime);            
            SmoothLookAt();
        }
        else if (camviewvalue == 2)
        {
            // Mode 2 differs only in a higher offset, 32 instead of 16.
            camview1 = new Vector3(5.0f, 32.0f, 45.0f);
            relCameraPos = Vector3.Lerp(relCameraPos, camview1, 0.5f * Time.deltaTime);                       
            transform.position = Vector3.Lerp(transform.position,newPos , smooth1 * Time.deltaTime);            
            SmoothLookAt();
            
        }
        else
        {
            // Any other mode copies the driver pose exactly, with no smoothing.
            camview1 = driverposition;
            transform.position = driverposition;
            transform.rotation = driverot;
        }
        // The first candidate is always accepted, so newPos becomes player.position +
        // relCameraPos, and the position lerps above use it on the next step.
        Vector3 cameraPos = player.position + relCameraPos;
        Vector3 up = player.position + Vector3.up * relCameraPosMag;
        Vector3[] check =  
        {
                cameraPos,
                Vector3.Lerp(cameraPos, up, 0.25f),
                Vector3.Lerp(cameraPos, up, 0.5f),
                Vector3.Lerp(cameraPos, up, 0.75f),
                up
            };        
        for (int i = 0; i < check.Length; i++)
        {
            if (ViewingPosCheck(check[i]))
                break;
        }
    }

    
    bool ViewingPosCheck (Vector3 checkPos)
    {
      newPos= checkPos;
          return true;
	}
//--------------------Camera follow------------------------
//---------test cam-----
    void SmoothLookAt()
    {        
        Vector3 relativePos = player.position- transform.position;
        Quaternion rotation = Quaternion.LookRotation(relativePos, Vector3.up);
        transform.rotation = Quaternion.Lerp(transform.rotation, rotation, smooth1 * Time.deltaTime);
    }
//--------Customized UI 

    //OnGUI Display player's time
    void OnGUI()
    {
        // A fresh style is built on every GUI call.
        GUIStyle myStyle = new GUIStyle();
        myStyle.font = myFont;
        myStyle.normal.textColor = Color.white;
        myStyle.fontSize = 20;
        // Counts from startTime with no gate, so the readout updates from the first frame; for
        // example −12.4 rounds up to −12 and shows as 00:12.
        float t = Time.time - startTime;
        restSeconds = countDownSeconds - t;
        if (restSeconds == 60)
        {
            print("One Minute Left");
        }
        roundedRestSeconds = Mathf.CeilToInt(restSeconds);
        displaySeconds = System.Math.Abs(roundedRestSeconds % 60);
        displayMinutes = System.Math.Abs(roundedRestSeconds / 60);
        text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);

        // A 100 × 50 pixel label whose right edge is at the screen's horizontal center.
        GUI.Label(new Rect(Screen.width / 2 - 100, Screen.height / 20, 100f, 50f), text, myStyle);
    }
    
    //Reset Player's time for new game
    public static void ResetTimer()
    {
        startTime = Time.time;
    }
}
