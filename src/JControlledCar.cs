/*
 * Drives the player's vehicle from touch input every frame and runs the level flow around it.
 * Awake finds the scene's GUI textures and objects, reads the level number from the scene name and
 * picks day or night icons. Update reads the pedal, steering and gear flags published by
 * multitouch, steerworking and changetexture, shifts gears automatically and passes steer and
 * accel to HandleMotor. While waypoints.islanded is false the car has no gravity and the waypoints
 * script moves it. The level ends by loading another scene when both check zones report, when an
 * obstacle is hit, or when lvlcomplete is set, and many static fields share this state with other
 * scripts.
 */
using System.Collections;
using UnityEngine;
using System.Linq;
 
public class JControlledCar : JCar
{

	
	
	private bool isaccelarate;
	private bool isbrake;
	private float steeringangle;
	private bool isreverse;
	
	/// <summary>
	/// Set when the front and back checks both report true; it turns on the camera orbit and hides
	/// the controls.
	/// </summary>
	public static bool levelcomplete;
	private string Gearvalue;
	/// <summary>
	/// Camera view: 1 at level start, cycled 2, 3, 4, 2 by the camera button, and forced to 3 on
	/// completion.
	/// </summary>
	public static int camview;
	
	private bool ispark;
	
	GameObject driver;
	public static Vector3 drivepos;
	public static Quaternion driverrotation;
	
	public static float timeseconds;
	/// <summary>
	/// Parsed in Awake from the scene name after its first five characters, so a name like level12
	/// gives 12; levels 1, 3, 9 and 10 are handled specially.
	/// </summary>
	public static int currentlevel;
	
	private string levelname;
	
	GUITexture pausebg;
	public static bool gamepause;
	public GUIStyle pauseStyle;
	
	GUITexture pausesymbol;
	Texture2D camsymbol;
	public Texture2D startBtn;
	Texture2D crotate;
	Texture2D acrotate;
	
	public static GameObject HelpPop;
	
	GameObject light1;
	
	GameObject backfire;
	GUITexture tap;
	
	public static bool skip;
	waypoints wayScript;
	GameObject dest;
	
	/// <summary>
	/// Set by other scripts; while it is true, control returns to waypoints and the gamewin scene
	/// loads after 8 seconds.
	/// </summary>
	public static bool lvlcomplete;
	bool obsOnTruck;
	bool showStart;

	
	 
	
	public static bool disableLoadDrag;
	
	// New variables
	
	public bool automatic = true;

	/// <summary>
	/// In automatic mode the car shifts up above shiftUpRPM while accelerating, and down below
	/// shiftDownRPM when above gear 1.
	/// </summary>
	public float shiftDownRPM = 1500;
	public float shiftUpRPM = 2700;
	
	private bool fronthit;
	private bool backhit;
	
	
	
	
	private Vector3 pausePos = new Vector3(0.21f,0.3f,1);
	
	
	
	public static bool levelfail = false;
	
	
	
	GameObject frontwheel;
	GameObject backwheel;
	
	bool started = false;
	GUIStyle startBtnStyle;
	Texture2D startBtnTex;
	
	
	/// <summary>
	/// Each GameObject.Find here needs its object present in the scene, or the member access that
	/// follows throws.
	/// </summary>
	void Awake(){	
		skip = false;
		 
	 
	 	
	 	
	 	tap = GameObject.Find("tap").guiTexture;
	
	 	tap.pixelInset = new Rect(0,0, Screen.width, Screen.height);
	 
		camview = 1;
		
		

		pausesymbol = GameObject.Find("pause").guiTexture;
		
		pausesymbol.pixelInset = new Rect(0, 0, Screen.width/16, Screen.width/16);
		
		pausebg = GameObject.Find("pausescreen").guiTexture;
		pausebg.pixelInset = new Rect(Screen.width/20, -Screen.width/7, Screen.width/1.5f, Screen.height/1.8f);
		pausebg.gameObject.SetActive(false);
		
		
		ispark = false;
		
		disableLoadDrag = false;
		
		levelname = Application.loadedLevelName;
		string levelno = levelname.Substring(5);
		
		currentlevel = int.Parse(levelno);
		 
		print (currentlevel+ "curr");
		// On level 1 the help popup is sized and then slid by iTween to 0.6 of the screen height.
		if(currentlevel == 1){
			HelpPop = GameObject.Find("helpPop");
	
			HelpPop.guiTexture.pixelInset = new Rect(0,0,Screen.width/1.75f,Screen.width/7);
			iTween.MoveTo (HelpPop.gameObject, iTween.Hash ("y", 0.6f, "time", 0.5, "delay", 0.1, "easetype", "easeOutQuint"));
		}
		
		startBtnTex = Resources.Load("startBtn") as Texture2D;
		
		light1 = GameObject.Find("Spotlight");
		
		
		
		levelcomplete = false;
		lvlcomplete = false;
		
		dest = GameObject.Find("Destination8");
		
		
		// Levels 3 and 9 use night icons with the spotlight on; every other level uses day icons
		// with it off.
		if( currentlevel != 3 && currentlevel!= 9){
			
			camsymbol = Resources.Load("camera") as Texture2D;
			 crotate = Resources.Load("rotate") as Texture2D;
			 acrotate = Resources.Load("rotate1") as Texture2D;
			
			pausesymbol.guiTexture.texture = Resources.Load("pause1") as Texture2D;
			
			
			
			light1.gameObject.SetActive(false);
		}else{
			
			 camsymbol = Resources.Load("cameranight") as Texture2D;
			 crotate = Resources.Load("rotatenight") as Texture2D;
			 acrotate = Resources.Load("rotate1night") as Texture2D;
			pausesymbol.guiTexture.texture = Resources.Load("pausenight") as Texture2D;
			
			
			
			light1.gameObject.SetActive(true);
			
		}
		
		backfire = GameObject.Find("BackFire");
		backfire.gameObject.SetActive(false);
		
		
 		
	}
	
	// Called every frame from the engine
	void Update()
	{
		
		if (Input.GetKeyDown ("page up")) {
			ShiftUp ();
		}
		if (Input.GetKeyDown ("page down")) {
			ShiftDown ();
		}
		if (Input.GetKeyDown ("g")) {
			automatic = !automatic;
		}
		if (Input.GetKeyDown ("t")) {
			// T cycles the drive from Front to All, All to Back and Back to Front; torques are
			// zeroed so wheels that lose drive don't keep their last torque.
			switch (wheelDrive) {
			case JWheelType.Front:
				wheelDrive = JWheelType.All;
				break;
			case JWheelType.Back:
				wheelDrive = JWheelType.Front;
				break;
			case JWheelType.All:
				wheelDrive = JWheelType.Back;
				break;
			}
			foreach (WheelData wd in wheels) {
				WheelCollider wc = wd.col;
				wc.motorTorque = 0;
				wc.brakeTorque = 0;
			}				
		}
		 
		// Published every frame for other scripts; the driver object must exist or this throws.
		driver = GameObject.Find("Driverposition");
		
		drivepos= driver.transform.position;
		driverrotation=transform.rotation;
		
		levelname = Application.loadedLevelName;
		 
		// Until landing the car floats without gravity; after landing, gravity returns and the
		// waypoints script is switched off.
		if(waypoints.islanded){
			rigidbody.useGravity=true;
			wayScript = GetComponent<waypoints>();
			wayScript.enabled = false;
		}
		if(!waypoints.islanded){
			rigidbody.useGravity=false;
			
		}
		// A tap on the skip overlay moves the car to w4 once and shows the steering.
		if(skip){
			GameObject skipob = GameObject.Find("w4");
			transform.position = skipob.transform.position;
			
			
			skip = false;
			
			steerworking.Shownow = true;
		}
		
		// Getting control values from the multitouch, steerworking and changetexture classes respectively
		isaccelarate = multitouch.accelG;
		isbrake = multitouch.deAccelG;
		// Later clamped to ±100, divided by 80 and negated, so an angle of 40 gives steer -0.5 and
		// 100 gives -1.25.
		steeringangle = steerworking.wheelAngle;
		isreverse = changetexture.swipegear;
		ispark = changetexture.park;
		
		timeseconds = -newsmoothfollow.roundedRestSeconds;
		
		float accel = 0f;
		float steer = 0f;
		
		// Checking pedal status and calculating the amount of force
		if(isaccelarate){
			// The forward pedal gives -10 and reverse gives 5; the automatic block below shifts on
			// this sign.
			if(isreverse){
				accel = 5;
			} else {
				accel = -10;
			}
			
			// Drag keeps its last value when neither pedal is held.
			rigidbody.drag = 0.5f;
		}
		else if(isbrake && accel >= 0)
		{
			accel = 0f;
			rigidbody.drag = 2.0f;
		}
		
		// Determining steer angle
		steer = -(Mathf.Clamp(steeringangle, -100, 100)/80f);		
		
		if(checkForActive != null && checkForActive.active)
		{
		}
		
		// This else-if chain allows at most one shift per frame: accel -10 in gear 1 shifts down,
		// and accel 5 in gear 0 shifts up.
		if (automatic && CurrentGear == 1 && accel < 0) {
			ShiftDown();
		}
		else if (automatic && CurrentGear == 0 && accel > 0) {
			ShiftUp();
		}
		else if (automatic && MotorRPM > shiftUpRPM && accel > 0) {
			ShiftUp();
		}
		else if (automatic && MotorRPM < shiftDownRPM && CurrentGear > 1) {
			ShiftDown();
		}
		// Invert for reverse
		if (automatic && CurrentGear == 0) {
			// In gear 0 the sign is flipped just before HandleMotor.
			accel = -accel;
		}
		
		HandleMotor(steer, accel);
		
		if(Input.GetMouseButton(0)){
			
			MovementControl(Input.mousePosition);
			
		}
		
		
		
		if(showStart)
		{
			rigidbody.isKinematic = true;
			
		}

		// Both sensors must be true at the same time. Level 10 loads gamewin and every other level
		// loads levelcomplete after 7 seconds, while zero velocity and heavy drag hold the car.
		if(backcheck.isback && frontcheck.isfront)
		{
			
			if(currentlevel != 10){
			levelcomplete = true;
			StartCoroutine(wait(7));
			rigidbody.velocity = Vector3.zero;
			rigidbody.drag = 10.0f;
			} else{
				levelcomplete = true;
			StartCoroutine(wait1(7));
			rigidbody.velocity = Vector3.zero;
			
			rigidbody.drag = 10.0f;
			}
		}
		
		
		if(lvlcomplete == true){
			rigidbody.useGravity = false;
			waypoints.islanded = false;
			wayScript = GetComponent<waypoints>();
			wayScript.enabled = true;
			dest.collider.isTrigger = true;
			
			StartCoroutine(wait1(8));
			
			multitouch.controls.SetActive(false);
			
		}
		
		// Each frame adds one degree to the follow camera's angle, which makes it orbit the car.
		if(levelcomplete){
			camview = 3;
			newsmoothfollow.angle = newsmoothfollow.angle+1;
			multitouch.controls.SetActive(false);
			steerworking.Shownow = false;
		}
		
	}
	
	/// <summary>
	/// Only an object named obstacle counts: the backfire moves to the touched collider, the car
	/// stops, the phone vibrates and two seconds later the fail scene loads.
	/// </summary>
	void OnCollisionEnter(Collision col){
		
		
			if(col.gameObject.name == "obstacle")
			{
				
				backfire.transform.position = col.contacts[0].thisCollider.transform.position;
				
				
				 
			backfire.gameObject.SetActive(true);
				
			 
			
			 
			rigidbody.velocity = Vector3.zero;
			 
			rigidbody.drag = 10.0f;
				
				StartCoroutine(wait2(2));
				
				print("hit"+col.contacts[0].thisCollider.name);
				
				
				Handheld.Vibrate();
				
				 
			}
		
		if(col.gameObject.name == "Destination8" ){
			
			
			
			}
		
		
	}
	
	public static void LevelFail ()
	{
		levelfail = true;
		print ("levelFailed");
		Application.LoadLevel("levelfail");
		
		waypoints.islanded = false;
		
		// Handling left over objects
		disableLoadDrag = false;
	}
	
	/// <summary>
	/// Records touching the trigger zones named front or back.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name == "front")
		{
			fronthit = true;
			print("front "+fronthit);
		}
		if(other.gameObject.name == "back")
		{
			backhit = true;
		}
		
	}
	
	/// <summary>
	/// Hit-tests the touch position against the pause icon and against the full-screen tap overlay.
	/// </summary>
	void MovementControl (Vector2 position){
				
				
		if(pausesymbol.GetScreenRect().Contains(position)){
		
			pausebg.gameObject.SetActive(true);
			
			// Stopping time also holds the wait coroutines, because WaitForSeconds counts scaled
			// time.
			Time.timeScale = 0f;
			
			if(AudioListener.volume != 0)
			{
				AudioListener.volume = 0;
			}
			
		}
		// The check requires the overlay to be active, and the overlay then hides itself, so the
		// skip fires only once.
		if(tap.GetScreenRect().Contains(position) && tap.gameObject.activeInHierarchy){
			steerworking.Shownow = true;
			
			skip = true;
			print ("skip"+skip);
			tap.gameObject.SetActive(false);
			
			
		}
	}
	
	IEnumerator wait2(float sec) {
        yield return new WaitForSeconds(sec);
        
		LevelFail();
	}
	
		/// <summary>
		/// Waits sec scaled seconds, then loads the result scene.
		/// </summary>
		IEnumerator wait(float sec) {
        yield return new WaitForSeconds(sec);
        	
		Application.LoadLevel("levelcomplete");
	}
	
	IEnumerator wait1(float sec) {
        yield return new WaitForSeconds(sec);
        	
		Application.LoadLevel("gamewin");
	}
	
	/// <summary>
	/// Runs once per GUI event, so the buttons and the enabling block below can run several times
	/// in one frame.
	/// </summary>
	void OnGUI(){
	GUIStyle style = new GUIStyle();
	style.padding = new RectOffset( 0, 0, 0, 0 );
	
	if(waypoints.islanded && newsmoothfollow.showbtns && !(levelcomplete)){
		if(GUI.Button(new Rect(Screen.width/90, Screen.height/50,Screen.width/10, Screen.height/10), camsymbol, style)){
		
		if(camview < 4){
				camview = camview+1;
			} else{
				camview = 2;
			}
		}
		}
		
	// Once the car has landed and the buttons are shown, the controls turn on and the body becomes
	// non-kinematic.
	if(waypoints.islanded && newsmoothfollow.showbtns && !(levelcomplete)){
		multitouch.controls.SetActive(true);
		
		rigidbody.isKinematic = false;
		disableLoadDrag = true;
		showStart = false;
		started = true;
	}
	
	if(camview == 3)
	{
	 if(!(levelcomplete) || lvlcomplete){	// Rotating clockwise
		// RepeatButton fires on every GUI event while held, so the camera turns one degree each
		// time.
		if(GUI.RepeatButton(new Rect(Screen.width/5,Screen.width/50,Screen.width/20,Screen.width/20),crotate,style)){
		
			
			newsmoothfollow.angle++;
		}
		
		// Rotating anticlockwise
		if(GUI.RepeatButton(new Rect(Screen.width/8, Screen.width/50,Screen.width/20,Screen.width/20),acrotate,style)){
			
			
			newsmoothfollow.angle--;
		}
		}
	}
}
}
