/*
 * Drives the game camera each frame from the mode and flags that JControlledCar publishes as
 * statics. It has three views: a damped orbit around the target (Cam), a slowly lerped offset view
 * that turns toward the target, and a cockpit view copied from the Driverposition object with a
 * full-screen driver overlay. Awake reads a level number from the scene name, spawns the chosen
 * vehicle from Resources at the Playerpos spawn point, and takes the object named truck as the
 * target. While waypoints.islanded is set, OnGUI draws a minutes:seconds readout measured from the
 * static startTime, which ResetTimer moves to the current time.
 */
using UnityEngine;
using System.Collections;

public class newsmoothfollow : MonoBehaviour
{
    public static int totalLoadCount = 0;
    public Transform Player1;
    public Vector3 relCameraPos;
    private float relCameraPosMag;
    private Vector3 newPos;
    private int camviewvalue;
    private Vector3 camview1;
    private Vector3 driverposition;
    private Quaternion driverot;
    private GUITexture drivertex;
    private GameObject truck;
    private string selectedtruck;
    private GameObject playerpos;
    public string[] loads;
    /// <summary>
    /// Static, so every script sees one value; level 80 clears it for its opening orbit, and wait1
    /// or the skip branch of Update sets it again.
    /// </summary>
    public static bool showbtns;
    private GameObject Driverobj;
    private bool timerstart;
    private bool timerstop;
    /// <summary>
    /// Shared timer state: startTime is written only by ResetTimer, and OnGUI derives restSeconds
    /// and roundedRestSeconds from it on each GUI pass.
    /// </summary>
    public static float startTime, restSeconds;
    public static int roundedRestSeconds;
    int displaySeconds;
    int displayMinutes;
    int countDownSeconds;
    string text;
    float waittime;
    private Font myFont;
    public static bool isnotReset = true;
    
	private float distance = 32.0f;
	private float height = 10.0f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;
    public float smooth1 = 6.0f;
    private GUIStyle myStyle = new GUIStyle();
	/// <summary>
	/// Degrees that Cam subtracts from the target's yaw; Awake and mode 4 set it to 176, and the
	/// level 80 intro adds one per frame to circle the target.
	/// </summary>
	public static float angle = 176.0f;
    //----------------------------
    void Awake()
    {
        timerstart = true;
        print("CURRENT" + Application.loadedLevelName);
        string lname = Application.loadedLevelName;
        // Keeps everything after the first five characters, and int.Parse below needs that
        // remainder to be a whole number; a shorter name makes Substring throw, and a non-numeric
        // remainder makes Parse throw.
        string split_lname = lname.Substring(5);

        print("lname" + split_lname);
        if (int.Parse(split_lname) != 80)
        {
            StartCoroutine(wait(1));
        }
        else if (int.Parse(split_lname) == 80)
        {
            // Level 80 hides the buttons, and seven seconds later wait1 switches the camera to
            // mode 4 and shows them again.
            showbtns = false;
            StartCoroutine(wait1(7));
            print("current level cam");

        }
        ResetTimer();
        drivertex = GameObject.Find("driver").guiTexture;
        // Stretches the driver overlay over the whole screen; it stays hidden until mode 2 shows
        // it.
        drivertex.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        drivertex.gameObject.SetActive(false);
        playerpos = GameObject.Find("Playerpos");
        selectedtruck = selectedBikeData.selectedbike;
        // With no stored selection, the prefab named flight51 is spawned instead.
        if (selectedtruck == null)
        {
            selectedtruck = "flight51";
        }
        print("truck" + selectedtruck);
        truck = Instantiate(Resources.Load(selectedtruck)) as GameObject;
        truck.transform.position = playerpos.transform.position;
        truck.transform.rotation = playerpos.transform.rotation;
        // The target is looked up by name after spawning, so whichever active object is named
        // exactly truck is followed.
        Player1 = GameObject.Find("truck").transform;
        myFont = Resources.Load("ALLSTAR4_2") as Font;

		angle = 176.0f;
        Driverobj = GameObject.Find("Driverposition");
        
     }
    IEnumerator wait(float sec)
    {
        yield return new WaitForSeconds(sec);
    }
    IEnumerator waitToRemoveHelp()
    {
        // Started from Update, this fades the help popup back to transparent three seconds after
        // it was faded in.
        yield return new WaitForSeconds(3);

        iTween.FadeTo(JControlledCar.HelpPop.gameObject, iTween.Hash("alpha", 0, "time", 1, "delay", 0.2, "easetype", "easeincubic"));
    }

    IEnumerator wait1(float sec)
    {
        yield return new WaitForSeconds(sec);
        JControlledCar.camview = 4;
        showbtns = true;
    }

    void Update()
    {
        camviewvalue = JControlledCar.camview;
        driverposition = JControlledCar.drivepos;
        driverot = JControlledCar.driverrotation;
        // Without skip the camera follows slowly; smooth1 feeds both the position lerp and
        // SmoothLookAt.
        if (!JControlledCar.skip)
        {
			smooth1 =1.2f;
        }
        else if (JControlledCar.skip)
        {
			
            // This branch repeats on every frame that skip is true, each time fading the popup in,
            // starting another waitToRemoveHelp, restarting the countdown and forcing mode 4.
            if (JControlledCar.HelpPop)
            {
                iTween.FadeTo(JControlledCar.HelpPop.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 0.2, "easetype", "easeincubic"));
                StartCoroutine(waitToRemoveHelp());
            }

            waypoints.islanded = true;
            ResetTimer();
            showbtns = true;			
			JControlledCar.camview = 4;
			smooth1 = 6f;
        }
        if (JControlledCar.lvlcomplete)
        {
            // Only this frame's local copy changes, so a finished level shows mode 1 without
            // altering JControlledCar.camview.
            camviewvalue = 1;
            print("lvlcomplete");
        }
        if (camviewvalue == 1)
        {
            // During level 80's intro Cam orbits the target while angle grows by one degree per
            // frame; the offset view below then adjusts the rotation in the same frame.
            if (JControlledCar.currentlevel == 80 && !showbtns)
            {
                Cam();
                angle++;
            }
			// The x offset scales with frame time, for example 100 × 0.0167 ≈ 1.7 at 60 fps, and
			// relCameraPos moves only 0.5 × deltaTime of the way toward it per frame, so the
			// offset changes gradually.
			camview1 = new Vector3(100* Time.deltaTime, 10.0f, -60);
			relCameraPos = Vector3.Lerp(relCameraPos, camview1, 0.5f * Time.deltaTime);
            SmoothLookAt();
			drivertex.gameObject.SetActive(false);
			camera.fieldOfView = 60f;
			// Position follows newPos only when waypoints.camerachange is set; otherwise the
			// camera only turns toward the target.
			if (waypoints.camerachange)
			{
				transform.position = Vector3.Lerp(transform.position,newPos, smooth1 * Time.deltaTime);
			}
		}
        else if (camviewvalue == 2)
        {
			drivertex.gameObject.SetActive(true);
			// The cockpit view snaps to the Driverposition transform with no smoothing and uses a
			// wider 70 degree field of view.
			transform.position = Driverobj.transform.position;
			transform.rotation = Driverobj.transform.rotation;
            camera.fieldOfView = 70f;
        }
		else if(camviewvalue == 4)
		{
			// Mode 4 undoes any angle the level 80 intro accumulated and uses a higher orbit than
			// the default branch, 25 units instead of 13.
			angle = 176f;
			height = 25f;
			Cam();
		}
        else
        {   height = 13f;
            Cam();
			drivertex.gameObject.SetActive(false);
            camera.fieldOfView = 60f;
        }
        // Five candidates run from the offset position to a point relCameraPosMag above the
        // target; ViewingPosCheck accepts the first, so newPos always ends as Player1.position +
        // relCameraPos.
        Vector3 cameraPos = Player1.position + relCameraPos;
        Vector3 up = Player1.position + Vector3.up * relCameraPosMag;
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
        if (!JControlledCar.skip)
        {           
            camviewvalue = 4;
        }   
        
    }

    bool ViewingPosCheck(Vector3 checkPos)
    {
        // Stores every candidate it is given and accepts it, which makes the caller's loop stop at
        // the first one.
        newPos = checkPos;
        return true;
    }
    //--------------------Camera follow------------------------
    //---------test cam-----
    void SmoothLookAt()
    {
		Vector3 relativePos = Player1.position - transform.position;
        Quaternion rotation = Quaternion.LookRotation(relativePos, Vector3.up);
        // Turns a fraction smooth1 × deltaTime of the way each frame, for example 6 × 0.0167 ≈ 0.1
        // at 60 fps.
        transform.rotation = Quaternion.Lerp(transform.rotation, rotation, smooth1 * Time.deltaTime);
    }
    //--------Customized UI 

    //OnGUI Display player's time
    void OnGUI()
    {
        myStyle.font = myFont;
        myStyle.normal.textColor = Color.white;
        myStyle.fontSize = 20;        
        if (waypoints.islanded)
        {
            float t = Time.time - startTime;
            // Time left is countDownSeconds minus the seconds since startTime.
            restSeconds = countDownSeconds - t;
            if (restSeconds == 60)
            {
                print("One Minute Left");                
            }
            // Rounding up makes 75.3 seconds show as 76, that is 01:16; Abs keeps both fields
            // non-negative once the value drops below zero, so −75 shows as 01:15.
            roundedRestSeconds = Mathf.CeilToInt(restSeconds);
            displaySeconds = System.Math.Abs(roundedRestSeconds % 60);
            displayMinutes = System.Math.Abs(roundedRestSeconds / 60);
            text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
            // The label's left edge sits at the horizontal center and its top at one twentieth of
            // the screen height.
            GUI.Label(new Rect(Screen.width / 2, Screen.height / 20, Screen.width / 3, Screen.height / 3), text, myStyle);
        }
    }

    //Reset Player's time for new game
    public static void ResetTimer()
    {
        startTime = Time.time;
    }
    //------------------THIRD CAM ---------------
    void Cam()
    {
        if (!Player1)
            return;// Early out if we don't have a target        
        // Calculate the current rotation angles
        float wantedRotationAngle = Player1.eulerAngles.y - angle;
        float wantedHeight = Player1.position.y + height;
        // Both values below move a fraction of the remaining gap each frame: at 60 fps that is
        // about 5% of the yaw gap (3 × 0.0167) and 3% of the height gap (2 × 0.0167); LerpAngle
        // takes the short way around 360.
        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;
        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
        // Damp the height
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);       
        // The camera is placed distance units from the target along the damped yaw, then only its
        // height is replaced, so horizontal placement lags only through the yaw damping.
        transform.position = Player1.position;        
        transform.position -= currentRotation * Vector3.forward * distance;        
        transform.position = new Vector3(transform.position.x,currentHeight, transform.position.z );        

        transform.LookAt(Player1);
    }
}
