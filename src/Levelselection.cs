/*
 * Drives a level-select scene in which ten scene objects named Level1 to Level10 act as buttons.
 * Start looks each one up by name, gives Level1 the unlock texture and the rest the lock texture,
 * and then has checkLevelsLockStatus switch to the unlock texture up to the count stored under
 * gameEnum.LevelsUnlocked. Update raycasts each press into the scene. A hit on an open level
 * records its name in the static selectedlevel and calls goToOtherLevel, which passes the name to
 * Loading.levelName and loads the Loading scene. Start must run before Update or
 * checkLevelsLockStatus, because both use the level fields that Start fills.
 */
using UnityEngine;
using Prime31;

public class Levelselection : MonoBehaviour {
    /// <summary>
    /// Static, so it keeps its value across the scene change. Update sets it to a string from
    /// "LEVEL1" to "LEVEL10".
    /// </summary>
    public static string selectedlevel;
    public GameObject unlock_levels;
    GameObject f1btns,f2btns;
    Shader shader1;
    Texture2D before,after;
   GameObject level1,level2,level3,level4,level5,level6,level7,level8,level9,level10;
    /// <summary>
    /// Static so that the static unlockShareBike can reach it. Start fills it from the object named
    /// fbshare, so it stays null until some Levelselection has run Start.
    /// </summary>
    static GameObject fbShareButton;
    GameObject fiveUnlock,sevenUnlock,eightUnlock,nineUnlock;
    int bikesUnlocked;
    /// <summary>
    /// While this is true, the next goToOtherLevel call only clears it and does not load a scene,
    /// so that one selection stays in this scene.
    /// </summary>
    public static bool cameFromLevelCompeter;
    public static selectedBikeData mee;
    public GameObject lockTex2;
    /// <summary>
    /// The hit and the ray are reused by Update on every press instead of being created per frame.
    /// </summary>
    RaycastHit hit = new RaycastHit();
    
    Ray ray = new Ray();
	// Use this for initialization
	void Start () {
        // Resets the click counter held by SelectCar each time this scene starts.
        SelectCar.clickCount = 0;
        // Resources.Load looks in a Resources folder, and the as cast gives null if the asset is
        // missing or is not a texture.
        before = Resources.Load("lock") as Texture2D;
        after = Resources.Load("unlock") as Texture2D;

        // Level1 always gets the unlock texture, and it is the only level that Update loads
        // without checking the stored count.
        level1 = GameObject.Find("Level1");
        level1.transform.renderer.material.mainTexture = after;
        
        level2 = GameObject.Find("Level2");
        // Levels 2 to 10 start locked here. checkLevelsLockStatus at the end of Start replaces
        // this texture wherever the stored count allows.
        level2.transform.renderer.material.mainTexture = before;
        
        level3 = GameObject.Find("Level3");
        level3.transform.renderer.material.mainTexture = before;

        level4 =GameObject.Find("Level4");
        level4.transform.renderer.material.mainTexture = before;

        level5 = GameObject.Find("Level5");
        level5.transform.renderer.material.mainTexture = before;

        level6 = GameObject.Find("Level6");
        level6.transform.renderer.material.mainTexture = before;

        level7 = GameObject.Find("Level7");
        level7.transform.renderer.material.mainTexture = before;

        level8 = GameObject.Find("Level8");
        level8.transform.renderer.material.mainTexture = before;

        level9 = GameObject.Find("Level9");
        level9.transform.renderer.material.mainTexture = before;

        level10 = GameObject.Find("Level10");
        level10.transform.renderer.material.mainTexture = before;

        fiveUnlock = GameObject.Find("5Unlock");
        sevenUnlock = GameObject.Find("7Unlock");
        eightUnlock = GameObject.Find("8Unlock");
        nineUnlock = GameObject.Find("9Unlock");
        fbShareButton = GameObject.Find("fbshare");
        // Runs last so that every level field and both textures are already set. With no saved
        // count, GetInt returns 0 and only Level1 shows as unlocked.
        checkLevelsLockStatus();
	}
	void move(Vector2 position)

{

}

	// Update is called once per frame
    void Update()
    {
        // Only the frame in which the left button goes down counts, so holding the button does not
        // repeat the selection.
        if (Input.GetMouseButtonDown(0))
        {
            move(Input.mousePosition);
            // Casts from the main camera through the pointer, so only colliders within 100 units
            // can be hit.
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit, 100.0f))
            {
                // These are plain if statements, not else-if, but every name is distinct, so at
                // most one branch fires per press.
                if (hit.transform.name == "Level1")
                {
                    selectedlevel = "LEVEL1";
                    print(selectedlevel + "got selected");
                    goToOtherLevel();
                }
                if (hit.transform.name == "UnlockLevels")
                {
                    print("UnlockLevels.....");
                }
                // Level N needs the stored count to be at least N. With a count of 4, Level2 to
                // Level4 load and a press on Level5 does nothing. The texture is set to unlocked
                // again before leaving the scene.
                if (hit.transform.name == "Level2" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 2)
                {
                    level2.transform.renderer.material.mainTexture = after;
                    selectedlevel = "LEVEL2";
                    goToOtherLevel();
                }
                if (hit.transform.name == "Level3" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 3)
                {
                   
                    level3.transform.renderer.material.mainTexture = after;
                    selectedlevel = "LEVEL3";
                    goToOtherLevel();
                }
                if (hit.transform.name == "Level4" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 4)
                {

                    level4.transform.renderer.material.mainTexture = after;
                    selectedlevel = "LEVEL4";
                    goToOtherLevel();
                }
                if (hit.transform.name == "Level5" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 5)
                {
                    level5.transform.renderer.material.mainTexture = after;
                    selectedlevel = "LEVEL5";
                    goToOtherLevel();
                }
                if (hit.transform.name == "Level6" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 6)
                {
                    level6.transform.renderer.material.mainTexture = after;
                    selectedlevel = "LEVEL6";
                    goToOtherLevel();
                }
                
                if (hit.transform.name == "Level7" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 7)
                {
                    level7.transform.renderer.material.mainTexture = after;
                    selectedlevel = "LEVEL7";
                    goToOtherLevel();
                }

                if (hit.transform.name == "Level8" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 8)
                {
                    level8.transform.renderer.material.mainTexture = after;
                    selectedlevel = "LEVEL8";
                    goToOtherLevel();
                }

                if (hit.transform.name == "Level9" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 9)
                {
                    level9.transform.renderer.material.mainTexture = after;
                    selectedlevel = "LEVEL9";
                    goToOtherLevel();
                }

                if (hit.transform.name == "Level10" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 10)
                {
                    level10.transform.renderer.material.mainTexture = after;
                    selectedlevel = "LEVEL10";
                    goToOtherLevel();
                }


            }
            


        }
	}

    /// <summary>
    /// Either uses up the cameFromLevelCompeter flag or starts the scene change. When the flag is
    /// set, selectedlevel is still updated but the scene stays as it is.
    /// </summary>
    void goToOtherLevel() {
        if (cameFromLevelCompeter)
        {
            cameFromLevelCompeter = false;
        }
        else
        {
            // The target name goes through the static Loading.levelName before the Loading scene
            // is requested.
            Loading.levelName = selectedlevel;
            Application.LoadLevel("Loading");
        }
    }
    /// <summary>
    /// Reads the saved count once per level and sets the unlock texture wherever the count is at
    /// least that level's number. It never sets the lock texture, so a lower count does not re-lock
    /// a level that already shows as open.
    /// </summary>
    public void checkLevelsLockStatus()
    {
        // Points lockTex2 at the same fbshare object that Start stores in fbShareButton.
        lockTex2 = GameObject.Find("fbshare");
        
        if ((PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)) >= 2) {
            level2.transform.renderer.material.mainTexture = after;
        }
        if ((PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))>= 3)
        {
            level3.transform.renderer.material.mainTexture = after;
        }
        if ((PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))>= 4)
        {
            level4.transform.renderer.material.mainTexture = after;
        }
        if ((PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))>= 5)
        {
            level5.transform.renderer.material.mainTexture = after;
        }
        if ((PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))>= 6)
        {
            level6.transform.renderer.material.mainTexture = after;
        }
        if ((PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))>= 7)
        {
            level7.transform.renderer.material.mainTexture = after;
        }
        if ((PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)) >= 8)
        {
            level8.transform.renderer.material.mainTexture = after;
        }
        if ((PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)) >= 9)
        {
            level9.transform.renderer.material.mainTexture = after;
        }
        if ((PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)) >= 10)
        {
            level10.transform.renderer.material.mainTexture = after;
        }
        }

    /// <summary>
    /// Hides the share object found in Start. Because it is static, it acts on whichever instance
    /// ran Start last.
    /// </summary>
    public static void unlockShareBike()
    {
        fbShareButton.SetActive(false);
    }
}
