/*
 * Runs a flight selection screen built from five groups of three objects named flight1.1 to
 * flight5.3, with one group per unlock stage and one variant per swatch. Start finds the scene
 * objects, sizes the GUI textures as fractions of Screen.width, hides the second and third variant
 * of every group, and writes unlock flags into PlayerPrefs from the stored LevelsUnlocked count.
 * On each mouse press, Update first calls move, which switches the visible variant to match the
 * swatch that was clicked. It then raycasts into the scene and, if the hit object's group is
 * unlocked, stores its name in selectedbike and leaves through goToOtherLevel. Every frame,
 * SelectCar.clickCount (0 to 4) chooses the swatch images and the name and details textures. Group
 * 1 is always open; groups 2 to 5 open when LevelsUnlocked exceeds 3, 5, 7 and 9.
 */
using UnityEngine;

public class selectedBikeData : MonoBehaviour {

	/// <summary>
	/// Holds the name of the last chosen flight, such as "flight22". Static fields keep their value
	/// across the scene load that follows the choice.
	/// </summary>
	public static string selectedbike;
	/// <summary>
	/// Reused by every raycast in Update and filled through the out parameter.
	/// </summary>
	RaycastHit hit = new RaycastHit();
	Ray ray;
	GameObject flight11;
	GameObject flight12;
	GameObject flight13;
	GameObject flight21;
	GameObject flight22;
	GameObject flight23;
	GameObject flight31;
	GameObject flight32;
	GameObject flight33;
	GameObject flight41;
	GameObject flight42;
	GameObject flight43;
	GameObject flight51;
	GameObject flight52;
	GameObject flight53;
	/// <summary>
	/// The three clickable swatches. move tests the click position against their screen rectangles,
	/// and Update swaps their images according to SelectCar.clickCount.
	/// </summary>
	GUITexture f11,f12,f13;
	GameObject f1btns,f2btns;
	/// <summary>
	/// lockTex2 to lockTex5 and unlocktwo to unlockfive are looked up by the same names ("lock2" to
	/// "lock5"), so each pair refers to one object. checkBikesLockStatus sizes the lock through one
	/// field and hides it through the other.
	/// </summary>
	GUITexture bg,flightname,flightdetails,store,lockTex2,lockTex3,lockTex4,lockTex5,complete2,complete3,complete6,complete9,unlocktwo,unlockthree,unlockfour,unlockfive;
	int bikesUnlocked;
	bool gplusClicked ;

	/// <summary>
	/// When true, goToOtherLevel loads the next numbered level directly and then clears the flag.
	/// </summary>
	public static bool cameFromLevelCompeter;
	/// <summary>
	/// Set in Start to the running instance so static code can reach it, for example to call
	/// checkBikesLockStatus.
	/// </summary>
	public static selectedBikeData mee;
	// Use this for initialization
	void Start () {
		// The background fills the screen; the other textures scale from Screen.width with integer
		// division. At a width of 1280 the store button is 213 by 67 pixels (1280/6 and 1280/19,
		// truncated).
		bg = GameObject.Find ("BG").guiTexture;
		bg.guiTexture.pixelInset = new Rect (0, 0, Screen.width, Screen.height);
		store = GameObject.Find ("store").guiTexture;
		store.guiTexture.pixelInset = new Rect (0, 0, Screen.width / 6, Screen.width / 19);
		lockTex2=GameObject.Find("lock2").guiTexture;
		lockTex3=GameObject.Find("lock3").guiTexture;
		lockTex4=GameObject.Find("lock4").guiTexture;
		lockTex5=GameObject.Find("lock5").guiTexture;
		complete2=GameObject.Find("complete2").guiTexture;
		complete3=GameObject.Find("complete3").guiTexture;
		complete6=GameObject.Find("complete6").guiTexture;
		complete9=GameObject.Find("complete9").guiTexture;
		// GameObject.Find returns only active objects, so all fifteen flights must be active when
		// the scene starts; the .2 and .3 variants are hidden only afterwards.
		flight11 = GameObject.Find ("flight1.1");
		flight12 = GameObject.Find ("flight1.2");
		flight13 = GameObject.Find ("flight1.3");
		flight21 = GameObject.Find ("flight2.1");
		flight22 = GameObject.Find ("flight2.2");
		flight23 = GameObject.Find ("flight2.3");
		flight31 = GameObject.Find ("flight3.1");
		flight32 = GameObject.Find ("flight3.2");
		flight33 = GameObject.Find ("flight3.3");
		flight41 = GameObject.Find ("flight4.1");
		flight42 = GameObject.Find ("flight4.2");
		flight43 = GameObject.Find ("flight4.3");
		flight51 = GameObject.Find ("flight5.1");
		flight52 = GameObject.Find ("flight5.2");
		flight53 = GameObject.Find ("flight5.3");
		f11 = GameObject.Find ("f11").guiTexture;
		f12 = GameObject.Find ("f12").guiTexture;
		f13 = GameObject.Find ("f13").guiTexture;
		// Square swatches one sixteenth of the screen width, which is 80 pixels at a width of
		// 1280.
		f11.guiTexture.pixelInset = new Rect (0, 0, Screen.width /16, Screen.width /16);
		f12.guiTexture.pixelInset = new Rect (0, 0, Screen.width /16, Screen.width /16);
		f13.guiTexture.pixelInset = new Rect (0, 0, Screen.width /16, Screen.width /16);
		
		f11.guiTexture.texture = Resources.Load ("colors/f11") as Texture2D;
		f12.guiTexture.texture = Resources.Load ("colors/f12") as Texture2D;
		f13.guiTexture.texture = Resources.Load ("colors/f13") as Texture2D;

		// Only the first variant of each group stays visible, which matches the f11 swatch being
		// the default.
		flight12.gameObject.SetActive (false);
		flight13.gameObject.SetActive (false);
		flight22.gameObject.SetActive (false);
		flight23.gameObject.SetActive (false);
		flight32.gameObject.SetActive (false);
		flight33.gameObject.SetActive (false);
		flight42.gameObject.SetActive (false);
		flight43.gameObject.SetActive (false);
		flight52.gameObject.SetActive (false);
		flight53.gameObject.SetActive (false);
		
		f1btns = GameObject.Find ("flight1btns");
		f2btns = GameObject.Find ("flight2btns");
		flightname = GameObject.Find ("flightname").guiTexture;
		// Division by 5.5f gives a fractional width, 232.7 at 1280, while the height 1280/24
		// truncates to 53.
		flightname.pixelInset = new Rect (0, 0, Screen.width /5.5f, Screen.width /24);
		flightdetails = GameObject.Find ("flightdetails").guiTexture;
		flightdetails.pixelInset = new Rect (0, 0, Screen.width /5.5f, Screen.width /6.5f);
		// The initial name and details textures match what Update loads while clickCount is 0.
		flightname.guiTexture.texture = Resources.Load ("flightnames/f11name") as Texture2D;
		flightdetails.guiTexture.texture = Resources.Load ("flightnames/f11details") as Texture2D;

		// Resets the shared counter so the screen opens on the first group's swatch images; Update
		// reads it every frame.
		SelectCar.clickCount = 0;
		
		mee = this;
		
		unlocktwo = GameObject.Find ("lock2").guiTexture;
		unlockthree = GameObject.Find ("lock3").guiTexture;
		unlockfour = GameObject.Find ("lock4").guiTexture;
		unlockfive = GameObject.Find ("lock5").guiTexture;
		
		// Runs on every scene start and only ever writes "true", so no flag is cleared here. With
		// LevelsUnlocked at 7, the checks > 3 and > 6 pass, so the flight3x and flight4x flags are
		// set and flight5x is not.
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 3)
		{
			PlayerPrefs.SetString(gameEnum.flight31unlocked,"true");
			PlayerPrefs.SetString(gameEnum.flight32unlocked,"true");
			PlayerPrefs.SetString(gameEnum.flight33unlocked,"true");
		}
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 6)
		{
			PlayerPrefs.SetString(gameEnum.flight41unlocked,"true");
			PlayerPrefs.SetString(gameEnum.flight42unlocked,"true");
			PlayerPrefs.SetString(gameEnum.flight43unlocked,"true");
		}
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 9)
		{
			PlayerPrefs.SetString(gameEnum.flight51unlocked,"true");
			PlayerPrefs.SetString(gameEnum.flight52unlocked,"true");
			PlayerPrefs.SetString(gameEnum.flight53unlocked,"true");
		}
	
		// Logs the stored gplusclicked string. PlayerPrefs returns an empty string for a key that
		// was never set.
		print ("Unity**** G+ clicked" + PlayerPrefs.GetString (gameEnum.gplusclicked));
		// Must follow the lookups above, because it dereferences the lock and completion fields.
		checkBikesLockStatus ();
	}
	
	
	/// <summary>
	/// Each swatch whose rectangle contains the position shows variant k of group 1, and of every
	/// later group whose threshold passes, while hiding the other two variants. Groups still below
	/// their threshold are left as they are. With LevelsUnlocked at 6, clicking f12 shows
	/// flight1.2, flight2.2 and flight3.2, and groups 4 and 5 keep their current state.
	/// </summary>
	void move(Vector2 position){
		if( f11.GetScreenRect().Contains( position ) ){
			flight11.gameObject.SetActive (true);
			flight12.gameObject.SetActive (false);
			flight13.gameObject.SetActive (false);

			
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 3){
				flight21.gameObject.SetActive (true);
				flight22.gameObject.SetActive (false);
				flight23.gameObject.SetActive (false);
			}
			
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 5){
				flight31.gameObject.SetActive (true);
				flight32.gameObject.SetActive (false);
				flight33.gameObject.SetActive (false);
			}
			
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 7){
				flight41.gameObject.SetActive (true);
				flight42.gameObject.SetActive (false);
				flight43.gameObject.SetActive (false);
			}
			
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 9){
				flight51.gameObject.SetActive (true);
				flight52.gameObject.SetActive (false);
				flight53.gameObject.SetActive (false);
			}
		}
		
		if( f12.GetScreenRect().Contains( position ) ){
			flight11.gameObject.SetActive (false);
			flight12.gameObject.SetActive (true);
			flight13.gameObject.SetActive (false);
			
			
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 3){
				flight21.gameObject.SetActive (false);
				flight22.gameObject.SetActive (true);
				flight23.gameObject.SetActive (false);
			}
			
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 5){
				flight31.gameObject.SetActive (false);
				flight32.gameObject.SetActive (true);
				flight33.gameObject.SetActive (false);
			}
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 7){
				flight41.gameObject.SetActive (false);
				flight42.gameObject.SetActive (true);
				flight43.gameObject.SetActive (false);
			}
			
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 9){
				flight51.gameObject.SetActive (false);
				flight52.gameObject.SetActive (true);
				flight53.gameObject.SetActive (false);
			}
		}
		
		if( f13.GetScreenRect().Contains( position ) ){
			flight11.gameObject.SetActive (false);
			flight12.gameObject.SetActive (false);
			flight13.gameObject.SetActive (true);
			
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 3){
				flight21.gameObject.SetActive (false);
				flight22.gameObject.SetActive (false);
				flight23.gameObject.SetActive (true);
			}
			
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 5){
				flight31.gameObject.SetActive (false);
				flight32.gameObject.SetActive (false);
				flight33.gameObject.SetActive (true);
			}
			
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 7){
				flight41.gameObject.SetActive (false);
				flight42.gameObject.SetActive (false);
				flight43.gameObject.SetActive (true);
			}
			
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 9){
				flight51.gameObject.SetActive (false);
				flight52.gameObject.SetActive (false);
				flight53.gameObject.SetActive (true);
			}
		}
		// Clicking the store button switches to the "Store" scene at once.
		if( store.GetScreenRect().Contains( position ) ){
						
						Application.LoadLevel ("Store");
		}
		
		// Runs on every call, wherever the click landed. It needs LevelsUnlocked above 7 and a
		// stored value of exactly "false"; an unset key gives "", so the flight2x flags are not
		// written in that case.
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 7&&PlayerPrefs.GetString(gameEnum.gplusclicked)=="false")
		{
			print("face book");
			PlayerPrefs.SetString(gameEnum.flight21unlocked,"true");
			PlayerPrefs.SetString(gameEnum.flight22unlocked,"true");
			PlayerPrefs.SetString(gameEnum.flight23unlocked,"true");
		}
	}
	// Update is called once per frame
	void Update () {
	
	
		// GetMouseButtonDown is true only in the frame of the press. move runs before the raycast,
		// so the swatch change applies even when the same click also hits a flight.
		if (Input.GetMouseButtonDown (0)) {
						move (Input.mousePosition);
			
						// The ray goes from the main camera through the click point and reaches at
						// most 100 units.
						ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			
						if (Physics.Raycast (ray, out hit, 100.0F)) {
							// Group 1 needs no unlock check. Each later group adds a
							// LevelsUnlocked test with the same thresholds that move and
							// checkBikesLockStatus use. The names compared here ("flight11") come
							// from the hit transform.
							if (hit.transform.name == "flight11") {
									selectedbike="flight11";
				
									goToOtherLevel ();
							}
			
				// Hitting this object only logs a message and does not select anything.
				if(hit.transform.name == "UnlockPlanes"){
					print("UnlockPlanes.........");
				}
							if (hit.transform.name == "flight12") {
								
									selectedbike = "flight12";
									goToOtherLevel ();
							}
			
							if (hit.transform.name == "flight13") {
					
									selectedbike = "flight13";
					goToOtherLevel ();

							}
			
			// With LevelsUnlocked at 4, the flight2x checks pass and the flight3x checks (> 5)
			// fail, so clicks on group 3 are ignored.
			if (hit.transform.name == "flight21" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>3) {
									
									selectedbike = "flight21";
				
				goToOtherLevel ();
			}
			
			if (hit.transform.name == "flight22"&& PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>3) {
									
									selectedbike = "flight22";
				goToOtherLevel ();
			}
			
			if (hit.transform.name == "flight23"&& PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>3) {
									
									selectedbike = "flight23";
				
				goToOtherLevel ();
			}
			
			if (hit.transform.name == "flight31" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>5) {
									
									selectedbike = "flight31";
				goToOtherLevel ();
			}
			
			if (hit.transform.name == "flight32" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>5) {
									
									selectedbike = "flight32";
					
				goToOtherLevel ();
			}
			
			if (hit.transform.name == "flight33" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>5) {
									
									selectedbike = "flight33";
				
				goToOtherLevel ();
			}
			
			if (hit.transform.name == "flight41" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>7) {
									
									selectedbike = "flight41";
				
				goToOtherLevel ();
			}
			
			if (hit.transform.name == "flight42" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>7) {
									
									selectedbike = "flight42";
				
				goToOtherLevel ();
			}
			
			if (hit.transform.name == "flight43" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>7) {
									
									selectedbike = "flight43";
				
				goToOtherLevel ();
			}
			
			if (hit.transform.name == "flight51" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>9) {
									
									selectedbike = "flight51";
				
				goToOtherLevel ();
			}
			
			if (hit.transform.name == "flight52" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>9) {
									
									selectedbike = "flight52";
				
				goToOtherLevel ();
			}
			
			if (hit.transform.name == "flight53" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>9) {
									
									selectedbike = "flight53";
				
				goToOtherLevel ();
			}
			
						}
				}
		// The counter picks which group's images the three swatches show. The images are reloaded
		// every frame, and values outside 0 to 4 leave the last loaded images in place.
		if(SelectCar.clickCount == 0){
			f11.guiTexture.texture = Resources.Load ("colors/f11") as Texture2D;
			f12.guiTexture.texture = Resources.Load ("colors/f12") as Texture2D;
			f13.guiTexture.texture = Resources.Load ("colors/f13") as Texture2D;
		}
		
		if (SelectCar.clickCount == 1) {
			f11.guiTexture.texture = Resources.Load ("colors/f21") as Texture2D;
			f12.guiTexture.texture = Resources.Load ("colors/f22") as Texture2D;
			f13.guiTexture.texture = Resources.Load ("colors/f23") as Texture2D;
		}
		
		if (SelectCar.clickCount == 2) {
			f11.guiTexture.texture = Resources.Load ("colors/f31") as Texture2D;
			f12.guiTexture.texture = Resources.Load ("colors/f32") as Texture2D;
			f13.guiTexture.texture = Resources.Load ("colors/f33") as Texture2D;
		}
		
		if (SelectCar.clickCount == 3) {
			f11.guiTexture.texture = Resources.Load ("colors/f41") as Texture2D;
			f12.guiTexture.texture = Resources.Load ("colors/f42") as Texture2D;
			f13.guiTexture.texture = Resources.Load ("colors/f43") as Texture2D;
		}
		
		if (SelectCar.clickCount == 4) {
			f11.guiTexture.texture = Resources.Load ("colors/f51") as Texture2D;
			f12.guiTexture.texture = Resources.Load ("colors/f52") as Texture2D;
			f13.guiTexture.texture = Resources.Load ("colors/f53") as Texture2D;
		}
		
		
		// In each group the else-if chain stops at the first active variant. All three branches
		// load the same textures, so only the group and clickCount decide the result. Name heights
		// differ by group: 1280/25 = 51 for groups 1 and 5, 1280/28 = 45 for group 2, and 1280/40
		// = 32 for groups 3 and 4.
		if (flight11.gameObject.activeInHierarchy && SelectCar.clickCount == 0) {
			flightname.pixelInset = new Rect (0, 0, (Screen.width /5), (Screen.width /25));
			flightname.texture = Resources.Load ("flightnames/f11name") as Texture2D;
			
			flightdetails.texture = Resources.Load ("flightnames/f11details") as Texture2D;
		}
		else if (flight12.gameObject.activeInHierarchy && SelectCar.clickCount == 0) {
			flightname.pixelInset = new Rect (0, 0, (Screen.width /5), (Screen.width /25));
			flightname.texture = Resources.Load ("flightnames/f11name") as Texture2D;
			
			flightdetails.texture = Resources.Load ("flightnames/f11details") as Texture2D;
		}
		else if (flight13.gameObject.activeInHierarchy && SelectCar.clickCount == 0) {
			flightname.pixelInset = new Rect (0, 0, (Screen.width /5), (Screen.width /25));
			flightname.texture = Resources.Load ("flightnames/f11name") as Texture2D;
			
			flightdetails.texture = Resources.Load ("flightnames/f11details") as Texture2D;
		}
		
		// Only the block whose clickCount matches applies in a given frame, because each group
		// block tests a different count.
		if (flight21.gameObject.activeInHierarchy && SelectCar.clickCount == 1) {
			
			flightname.pixelInset = new Rect (0, 0, Screen.width /5, (Screen.width /28));
			flightname.texture = Resources.Load ("flightnames/f21name") as Texture2D;
			
			flightdetails.texture = Resources.Load ("flightnames/f21details") as Texture2D;
		}
		else if (flight22.gameObject.activeInHierarchy && SelectCar.clickCount == 1) {
			flightname.pixelInset = new Rect (0, 0, Screen.width /5, (Screen.width /28));
			flightname.texture = Resources.Load ("flightnames/f21name") as Texture2D;
			
			flightdetails.texture = Resources.Load ("flightnames/f21details") as Texture2D;
		}
		else if (flight23.gameObject.activeInHierarchy && SelectCar.clickCount == 1) {
			flightname.pixelInset = new Rect (0, 0, Screen.width /5, (Screen.width /28));
			flightname.texture = Resources.Load ("flightnames/f21name") as Texture2D;
			flightdetails.texture = Resources.Load ("flightnames/f21details") as Texture2D;
		}
		
		if (flight31.gameObject.activeInHierarchy && SelectCar.clickCount == 2) {
			flightname.pixelInset = new Rect (0, 0, Screen.width/5f, (Screen.width /40));
			flightname.texture = Resources.Load ("flightnames/f31name") as Texture2D;
			
			flightdetails.texture = Resources.Load ("flightnames/f31details") as Texture2D;
		}
		else if (flight32.gameObject.activeInHierarchy && SelectCar.clickCount == 2) {
			flightname.pixelInset = new Rect (0, 0, Screen.width/5f, (Screen.width /40));
			flightname.texture = Resources.Load ("flightnames/f31name") as Texture2D;
			
			flightdetails.texture = Resources.Load ("flightnames/f31details") as Texture2D;
		}
		else if (flight33.gameObject.activeInHierarchy && SelectCar.clickCount == 2) {
			flightname.pixelInset = new Rect (0, 0, Screen.width/5f, (Screen.width /40));
			flightname.texture = Resources.Load ("flightnames/f31name") as Texture2D;
			
			flightdetails.texture = Resources.Load ("flightnames/f31details") as Texture2D;
		}
		
		
		if (flight41.gameObject.activeInHierarchy && SelectCar.clickCount == 3) {
			
			flightname.pixelInset = new Rect (0, 0, (Screen.width/5f), (Screen.width /40));
			flightname.texture = Resources.Load ("flightnames/f41name") as Texture2D;
			
			flightdetails.texture = Resources.Load ("flightnames/f41details") as Texture2D;
		}
		else if (flight42.gameObject.activeInHierarchy && SelectCar.clickCount == 3) {
			flightname.pixelInset = new Rect (0, 0, (Screen.width /5), (Screen.width /40));
			flightname.texture = Resources.Load ("flightnames/f41name") as Texture2D;
			
			flightdetails.texture = Resources.Load ("flightnames/f41details") as Texture2D;
		}
		else if (flight43.gameObject.activeInHierarchy && SelectCar.clickCount == 3) {
			flightname.pixelInset = new Rect (0, 0, (Screen.width /5), (Screen.width /40));
			flightname.texture = Resources.Load ("flightnames/f41name") as Texture2D;
			
			flightdetails.texture = Resources.Load ("flightnames/f41details") as Texture2D;
		}
		
		if (flight51.gameObject.activeInHierarchy && SelectCar.clickCount == 4) {
			
			flightname.pixelInset = new Rect (0, 0, (Screen.width /5), (Screen.width /25));
			flightname.texture = Resources.Load ("flightnames/f51name") as Texture2D;
			
			flightdetails.texture = Resources.Load ("flightnames/f51details") as Texture2D;
		}
		else if (flight52.gameObject.activeInHierarchy && SelectCar.clickCount == 4) {
			flightname.pixelInset = new Rect (0, 0, (Screen.width /5), (Screen.width /25));
			flightname.texture = Resources.Load ("flightnames/f51name") as Texture2D;
			
			flightdetails.texture = Resources.Load ("flightnames/f51details") as Texture2D;
		}
		else if (flight53.gameObject.activeInHierarchy && SelectCar.clickCount == 4) {
			flightname.pixelInset = new Rect (0, 0, (Screen.width /5), (Screen.width /25));
			flightname.texture = Resources.Load ("flightnames/f51name") as Texture2D;
			
			flightdetails.texture = Resources.Load ("flightnames/f51details") as Texture2D;
		}
	}
	
	/// <summary>
	/// Chooses where to go after a flight is picked. When arriving from the level-complete screen
	/// it goes straight to the next level; with nextlevel at 5 that is "LEVEL5".
	/// </summary>
	void goToOtherLevel(){
		if (cameFromLevelCompeter) {
			Application.LoadLevel ("LEVEL" + Levelcomplete.nextlevel);
			// Cleared so that later selections take the normal route through the loading scene.
			cameFromLevelCompeter = false;
			
		} else {
			// Loading.levelName is set before the "Loading" scene loads, so that scene can read
			// it.
			Loading.levelName = "LEVELSELECTION";
						Application.LoadLevel ("Loading");
		}
	}
	
	/// <summary>
	/// Sizes the locks as squares one fifteenth of the screen width (85 pixels at 1280) and the
	/// completion banners at a third of the width by a twenty-fifth (426 by 51). It hides the lock
	/// and banner of each group whose threshold has passed, and it never shows them again.
	/// </summary>
	public void checkBikesLockStatus(){
		lockTex2.guiTexture.pixelInset=new Rect(0,0,(Screen.width / 15),Screen.width / 15);	
		lockTex3.guiTexture.pixelInset=new Rect(0,0,(Screen.width / 15),Screen.width / 15);	
		lockTex4.guiTexture.pixelInset=new Rect(0,0,(Screen.width / 15),Screen.width / 15);	
		lockTex5.guiTexture.pixelInset=new Rect(0,0,(Screen.width / 15),Screen.width / 15);	
		complete2.guiTexture.pixelInset=new Rect(0,0,(Screen.width / 3),Screen.width / 25);	
		complete3.guiTexture.pixelInset=new Rect(0,0,(Screen.width / 3),Screen.width / 25);	
		complete6.guiTexture.pixelInset=new Rect(0,0,(Screen.width / 3),Screen.width / 25);	
		complete9.guiTexture.pixelInset=new Rect(0,0,(Screen.width / 3),Screen.width / 25);	
		
		// Group 2 passes at LevelsUnlocked > 3, group 3 at > 5, group 4 at > 7 (banner complete6)
		// and group 5 at > 9 (banner complete9).
		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 3) {
			unlocktwo.gameObject.SetActive (false);
			complete2.gameObject.SetActive(false);
		
		}
		
		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 5) {
			unlockthree.gameObject.SetActive (false);
			complete3.gameObject.SetActive(false);
		}
		
		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 7) {
			unlockfour.gameObject.SetActive (false);
			 complete6.gameObject.SetActive(false);
		}
		
		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 9) {
			unlockfive.gameObject.SetActive (false);
			complete9.gameObject.SetActive(false);
		}
	}

	public static void unlockShareBike(){
	}	

}
