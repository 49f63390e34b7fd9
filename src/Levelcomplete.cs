/*
 * Runs the level-complete screen. On start it rates the finished level by its time, adds that
 * level's points to the saved total, raises the saved unlock count, and lays out and animates the
 * screen's GUITextures. After that it routes taps to home, retry or next level. showRating must
 * run before the score is saved and before the star animation, because both read the values it
 * sets. OnGUI draws the level score and the saved total on every GUI event. MovementControl leaves
 * the screen through the Loading scene or Menu.
 */
using UnityEngine;

public class Levelcomplete : MonoBehaviour {

	GUITexture background,rateUs,lboard,google,noads_btn,home,retry,lvlcombox,next,title,selnedex,fb,lvltext,star1,star2,star3,scoretxt,totalscoretxt,scoretxtbox,totalscoretxtbox, notSignedIn;
	public Texture2D GsignedIn;
    public static int nextlevel;
	bool runnedAction;
	bool draw2Stars=false;
	bool draw3Stars=false;
	bool draw1Stars=false;
	private float  _totalSecs;
	int Score,levelscore;
	public static bool levelcomplete;
	/// <summary>
	/// Only the y of each of these vectors is used, as the target of an iTween slide; each
	/// element's x comes from its own transform. Several share a y, so home, retry and next end on
	/// one row.
	/// </summary>
	Vector3 _titlePos=new Vector3(0.12f,.79f,1),
	_lvlconboxpos=new Vector3(0.01f,0.079f,1),
	_homepos=new Vector3(0.84f,.15f,1),
	_retrypos=new Vector3(0.84f,.15f,1),
	_mgamespos=new Vector3(0.84f,.118f,1),
	_nextpos=new Vector3(0.84f,.15f,1),
	_fbpos=new Vector3(0.15f,.31f,1),
	_scoretxtpos=new Vector3(0.15f,0.51f,1),
	_totalscoretxtpos=new Vector3(0.15f,0.51f,1),
	_scoretxtboxpos=new Vector3(0.15f,0.43f,1),
	_totalscoretxtboxpos=new Vector3(0.15f,0.43f,1),
	_lvltxtpos=new Vector3(0.06f,.8f,1),
	_star1pos=new Vector3(0.2f,0.61f,1),
	_star2pos=new Vector3(0.2f,0.61f,1),
	_star3pos=new Vector3(0.2f,0.61f,1);


	//---unlocking the levels in game level complete scene
	public static int unlocklevel;
	public static int maxunlocked;
	bool scoreDelay;
	public Font scoreFont;

	bool rateUsclicked;
	bool mgamesclicked;
	//---score label
	GUIStyle textStyle = new GUIStyle();

	
	// Use this for initialization
	void Start () {
				// An ad is requested here at once and again 1.8 seconds later through Showad.
				IntegerAdsManager.Instance.ShowAd(GameState.LEVEL_COMPLETE);
				runnedAction=true;
				levelcomplete=true;
       		    nextlevel=JControlledCar.currentlevel;
				// unlocklevel is one past the finished level: finishing level 5 gives 6.
				unlocklevel=nextlevel;
				unlocklevel++;
				showRating();
				// levelscore is set only by showRating, so this line has to follow that call.
				// PlayerPrefs.GetInt returns 0 for a missing key, so the first saved total is just
				// this level's points.
				PlayerPrefs.SetInt(gameEnum.Score,PlayerPrefs.GetInt(gameEnum.Score)+levelscore);
				//----unlocking 
				if(unlocklevel>PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
				{
					// The saved count only grows: replaying an earlier level leaves the higher
					// saved value in place.
					PlayerPrefs.SetInt(gameEnum.LevelsUnlocked,unlocklevel);
				}

		background=GameObject.Find("BG").guiTexture;
		// pixelInset sizes are in pixels and scale with the screen; buttons use a tenth of the
		// width on both sides so they stay square.
		background.pixelInset=new Rect(0,0,Screen.width,Screen.height);
		
		next=GameObject.Find("nextlevel").guiTexture;
		next.pixelInset=new Rect(0,0,Screen.width/10,Screen.width/10);
		
		home=GameObject.Find("home").guiTexture;
		home.pixelInset=new Rect(0,0,Screen.width/10,Screen.width/10);

		retry=GameObject.Find("retry").guiTexture;
		retry.pixelInset=new Rect(0,0,Screen.width/10,Screen.width/10);

		lvlcombox=GameObject.Find("innerbox").guiTexture;
		lvlcombox.pixelInset=new Rect(0,0,Screen.width/1.35f,Screen.height/1.1f);

		scoretxt=GameObject.Find("score").guiTexture;
		scoretxt.pixelInset=new Rect(0,0,Screen.width/8,Screen.width/30);

		totalscoretxt=GameObject.Find("totalscore").guiTexture;
		totalscoretxt.pixelInset=new Rect(0,0,Screen.width/8,Screen.width/30);

		scoretxtbox=GameObject.Find("scorebox").guiTexture;
		scoretxtbox.pixelInset=new Rect(0,0,Screen.width/10,Screen.width/16);

		totalscoretxtbox=GameObject.Find("totalscorebox").guiTexture;
		totalscoretxtbox.pixelInset=new Rect(0,0,Screen.width/7,Screen.width/16);
		
		lvltext=GameObject.Find("leveltext").guiTexture;
		lvltext.pixelInset=new Rect(0,0,Screen.width/2.75f,Screen.width/15);

		star1=GameObject.Find("1star").guiTexture;
		star1.pixelInset=new Rect(0,0,Screen.width/6,Screen.height/9);
		star2=GameObject.Find("2star").guiTexture;
		star2.pixelInset=new Rect(0,0,Screen.width/6,Screen.height/9);
		star3=GameObject.Find("3star").guiTexture;
		star3.pixelInset=new Rect(0,0,Screen.width/6,Screen.height/9);


		noads_btn=GameObject.Find("NoAddsBtn").guiTexture;
		noads_btn.pixelInset=new Rect(0,0,Screen.width/6,Screen.width/10);


		// The no-ads button slides to the retry row's y, starting 0.2 seconds after the other
		// elements.
		iTween.MoveTo(noads_btn.gameObject,iTween.Hash("y",_retrypos.y,"time",.75,"delay",1.2f,"easetype","easeOutQuint"));

		iTween.FadeTo(background.gameObject,iTween.Hash("alpha",1,"time",.5,"delay",0,"easetype","easeincubic"));
		iTween.MoveTo(lvlcombox.gameObject,iTween.Hash("y",_lvlconboxpos.y,"time",.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(home.gameObject,iTween.Hash("y",_homepos.y,"time",.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(retry.gameObject,iTween.Hash("y",_retrypos.y,"time",.75,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(next.gameObject,iTween.Hash("y",_nextpos.y,"time",1,"delay",1,"easetype","easeOutQuint"));

		iTween.MoveTo(scoretxt.gameObject,iTween.Hash("y",_scoretxtpos.y,"time",.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(totalscoretxt.gameObject,iTween.Hash("y",_totalscoretxtpos.y,"time",.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(scoretxtbox.gameObject,iTween.Hash("y",_scoretxtboxpos.y,"time",.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(totalscoretxtbox.gameObject,iTween.Hash("y",_totalscoretxtboxpos.y,"time",.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(lvltext.gameObject,iTween.Hash("y",_lvltxtpos.y,"time",.5,"delay",1,"easetype","easeOutQuint"));

		// showRating sets exactly one flag for any finite time, so one star texture slides in.
		if(draw1Stars){
			iTween.MoveTo(star1.gameObject,iTween.Hash("y",_star1pos.y,"time",.5,"delay",1,"easetype","easeOutQuint"));

			}
			else if(draw2Stars){
				iTween.MoveTo(star2.gameObject,iTween.Hash("y",_star2pos.y,"time",.5,"delay",1,"easetype","easeOutQuint"));
			}
			else if(draw3Stars){
				iTween.MoveTo(star3.gameObject,iTween.Hash("y",_star3pos.y,"time",.5,"delay",1,"easetype","easeOutQuint"));
			}
		
		Invoke("Showad",1.8f);	

	}

	void Showad(){
		IntegerAdsManager.Instance.ShowAd(GameState.LEVEL_COMPLETE);
	}
	
	// Update is called once per frame
	void Update () {
		
		// GetMouseButtonDown is true only on the press frame, so one tap triggers one scene load.
		if(Input.GetMouseButtonDown(0))
		{
			MovementControl(Input.mousePosition);
		}
	}

	/// <summary>
	/// Rates the run by the absolute value of JControlledCar.timeseconds: up to 40 seconds gives
	/// three stars and 500 points, over 40 up to 130 gives two stars and 200, and over 130 gives
	/// one star and 100. For example, a time of -95 becomes 95 and lands in the middle band, giving
	/// 200.
	/// </summary>
	void showRating(){

		_totalSecs=System.Math.Abs(JControlledCar.timeseconds);
		if(_totalSecs>40 && _totalSecs<=130){
				draw2Stars=true;
				levelscore=200;
			}
			else if(_totalSecs>130){
				draw1Stars=true;
				levelscore=100;
			}
			else if(_totalSecs<=40){
				draw3Stars=true;
				levelscore=500;
		}
	}

	
	/// <summary>
	/// The total is read from PlayerPrefs on every call and already includes the points added in
	/// Start. The font size tracks screen width, so a 1400-pixel-wide screen gives 40.
	/// </summary>
	void OnGUI(){
		textStyle.fontSize = Screen.width/35;
		textStyle.normal.textColor = Color.white;
		textStyle.font=scoreFont;
		
		//---for score
	
		GUI.Label(new Rect(Screen.width/1.87f,Screen.height/2,200, 100), PlayerPrefs.GetInt(gameEnum.Score).ToString(), textStyle);

		GUI.Label(new Rect(Screen.width/3f,Screen.height/2,200, 100), levelscore.ToString(), textStyle);
		


	}
	void MovementControl(Vector2 position)
	{
		if(home.GetScreenRect().Contains(position))
		{
			Application.LoadLevel("Menu");
		}
		if(retry.GetScreenRect().Contains(position))
			{
					// Retry reloads the same level through the Loading scene, which is given the
					// name in Loading.levelName; the static landing flag is cleared before the
					// scene changes.
					Loading.levelName="LEVEL"+JControlledCar.currentlevel;
					waypoints.islanded=false;
					Application.LoadLevel("Loading");
				
			}
		if(next.GetScreenRect().Contains(position))
			{
				// nextlevel is static, so it keeps the raised level number after the scene
				// changes; cameFromLevelCompeter marks that truck selection was reached from this
				// screen.
				nextlevel+=1;
				selectedBikeData.cameFromLevelCompeter=true;
				Loading.levelName="Truckselection";
				waypoints.islanded=false;
				Application.LoadLevel("Loading");
		}

		if(noads_btn.GetScreenRect().Contains(position)){
			print("noads ...........");
		}		
	}
}
