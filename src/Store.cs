/*
 * Runs the in-app store scene on Google Play billing through the GoogleIAB plugin. Start animates
 * the panels in, initialises billing, subscribes four handlers to the static GoogleIABManager
 * events and asks for the inventory of the three product ids in skus. OnDisable removes those
 * handlers. Update raycasts each press from this object's camera and either returns to the menu
 * through the Loading scene or starts a purchase. A successful purchase and the inventory of owned
 * products lead to the same PlayerPrefs writes, so unlocks are stored on the device and written
 * again each time the inventory is queried.
 */
using UnityEngine;
using Prime31;
using System.Collections.Generic;
public class Store : MonoBehaviour {
    public GameObject store_bg;
    public GameObject buybtns_store;
    public GameObject back_store;
    int nextlevel;
    /// <summary>
    /// Set when a buy button starts a purchase and cleared by either purchase callback.
    /// </summary>
    bool onTimeclick;
    bool mgamesclicked;


    /// <summary>
    /// The three product ids this store sells. They appear again as literals in Update and in both
    /// success handlers, so any change here must be repeated there.
    /// </summary>
    static string[] skus =

        {

            "com.galvidor.airplanedriverparking.noads",
            "com.galvidor.airplanedriverparking.unlockallplanes",
            "com.galvidor.airplanedriverparking.unlockalllevelsandplanes"

        };

    
    void Awake() {

    }
    // Use this for initialization
	void Start () {

        // FadeFrom and MoveFrom animate from the given alpha or offset back to where the objects
        // sit in the scene. The buttons wait 0.5 s, so the background begins fading first.
        iTween.FadeFrom(store_bg.gameObject, iTween.Hash("alpha", 0, "time", 1.0f, "delay", 0.1f, "easeType", "spring"));
        iTween.MoveFrom(buybtns_store.gameObject, iTween.Hash("y", -5, "time", 0.5f, "delay", 0.5f, "easeType", "spring"));
        iTween.MoveFrom(back_store.gameObject, iTween.Hash("x", -10, "time", 0.5f, "delay", 0.5f, "easeType", "spring"));

        // Runs from the stored PlayerPrefs before billing answers. The handlers call it again once
        // purchases arrive.
        checkLocks();

        string key =

            "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
        
        


        // Billing must be initialised with the app's public key before any purchase or inventory
        // call.
        GoogleIAB.init(key);


        // The handlers are attached before queryInventory is called, so its result events reach
        // this object.
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        onTimeclick = false;
        // Owned purchases for these ids come back in queryInventorySucceededEvent, which writes
        // their unlocks again.
        GoogleIAB.queryInventory(skus);
      
	}
	
	// Update is called once per frame
	void Update () {


        if (Input.GetMouseButtonDown(0))

        {

            // Uses the camera on this component's own object, not Camera.main, and casts with no
            // distance limit.
            Ray ray = camera.ScreenPointToRay(Input.mousePosition);

            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                // The back button returns to the menu through the same Loading hand-off that the
                // level screen uses.
                if (hit.transform.name == "BackBtn")
                {
                    Loading.levelName = "Menu";
                    Application.LoadLevel("Loading");
                }
                // Each buy button requests one product id. The result arrives in
                // purchaseSucceededEvent or purchaseFailedEvent.
                if (hit.transform.name == "BuyBtn1")
                {

                    // initiate purchase; you will be taken to the Google Play portion of the store

                    GoogleIAB.purchaseProduct("com.galvidor.airplanedriverparking.noads", "payload that gets stored and returned");
                    onTimeclick = true;
                }

                if (hit.transform.name == "BuyBtn2")
                {

                    // initiate purchase; you will be taken to the Google Play portion of the store

                    GoogleIAB.purchaseProduct("com.galvidor.airplanedriverparking.unlockallplanes", "payload that gets stored and returned");
                    onTimeclick = true;
                }

                if (hit.transform.name == "BuyBtn3")
                {

                    // initiate purchase; you will be taken to the Google Play portion of the store

                    GoogleIAB.purchaseProduct("com.galvidor.airplanedriverparking.unlockalllevelsandplanes", "payload that gets stored and returned");
                    onTimeclick = true;
                }
            }
        }
	}

    /// <summary>
    /// The manager events are static. Without removing these handlers, the manager would keep
    /// calling this component after it is disabled or its scene is unloaded.
    /// </summary>
    void OnDisable()
    {

        // Remove all event handlers

        GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;

        GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;

        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;

        GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;

    }

    void MovementControl(Vector2 position)
    {

    }
   /// <summary>
   /// A key that was never set never equals "true", so each test stays false until a handler has
   /// written the keys.
   /// </summary>
   void checkLocks()
   {
        if (PlayerPrefs.GetString(gameEnum.NoAds) == "true")
        {

        }
        // This holds only when all thirteen keys that the unlockallplanes branches write are
        // "true".
        if (PlayerPrefs.GetString(gameEnum.flight21unlocked) == "true" && PlayerPrefs.GetString(gameEnum.flight22unlocked) == "true" && PlayerPrefs.GetString(gameEnum.flight23unlocked) == "true" && PlayerPrefs.GetString(gameEnum.flight31unlocked) == "true" && PlayerPrefs.GetString(gameEnum.flight32unlocked) == "true" && PlayerPrefs.GetString(gameEnum.flight33unlocked) == "true" && PlayerPrefs.GetString(gameEnum.flight41unlocked) == "true" && PlayerPrefs.GetString(gameEnum.flight42unlocked) == "true" && PlayerPrefs.GetString(gameEnum.flight43unlocked) == "true" && PlayerPrefs.GetString(gameEnum.flight51unlocked) == "true" && PlayerPrefs.GetString(gameEnum.flight52unlocked) == "true" && PlayerPrefs.GetString(gameEnum.flight53unlocked) == "true" && PlayerPrefs.GetString(gameEnum.gplusclicked) == "true" )
        {

        }
        // Adds a level count of at least 10 to the same thirteen keys, which matches what the full
        // bundle writes. Both 10 from a purchase and 15 from the inventory pass this test.
        if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 10 && PlayerPrefs.GetString(gameEnum.flight21unlocked) == "true" && PlayerPrefs.GetString(gameEnum.flight22unlocked) == "true" && PlayerPrefs.GetString(gameEnum.flight23unlocked) == "true" && PlayerPrefs.GetString(gameEnum.flight31unlocked) == "true" && PlayerPrefs.GetString(gameEnum.flight32unlocked) == "true" && PlayerPrefs.GetString(gameEnum.flight33unlocked) == "true" && PlayerPrefs.GetString(gameEnum.flight41unlocked) == "true" && PlayerPrefs.GetString(gameEnum.flight42unlocked) == "true" && PlayerPrefs.GetString(gameEnum.flight43unlocked) == "true" && PlayerPrefs.GetString(gameEnum.flight51unlocked) == "true" && PlayerPrefs.GetString(gameEnum.flight52unlocked) == "true" && PlayerPrefs.GetString(gameEnum.flight53unlocked) == "true" && PlayerPrefs.GetString(gameEnum.gplusclicked) == "true")
        {

        }
        
   }
    /// <summary>
    /// Maps the bought product id to its unlock keys. Any other id changes nothing beyond clearing
    /// onTimeclick and re-running checkLocks.
    /// </summary>
    void purchaseSucceededEvent(GooglePurchase purchase)
    {
        onTimeclick = false;

        if (purchase.productId == "com.galvidor.airplanedriverparking.noads")

        {

            PlayerPrefs.SetString(gameEnum.NoAds, "true");

        }



        

        // The planes product sets the twelve flight keys and gplusclicked but leaves the level
        // count unchanged.
        if (purchase.productId == "com.galvidor.airplanedriverparking.unlockallplanes")

        {

            
            
                PlayerPrefs.SetString(gameEnum.flight21unlocked, "true");
                PlayerPrefs.SetString(gameEnum.flight22unlocked, "true");
                PlayerPrefs.SetString(gameEnum.flight23unlocked, "true");
                PlayerPrefs.SetString(gameEnum.flight31unlocked, "true");
                PlayerPrefs.SetString(gameEnum.flight32unlocked, "true");
                PlayerPrefs.SetString(gameEnum.flight33unlocked, "true");
                PlayerPrefs.SetString(gameEnum.flight41unlocked, "true");
                PlayerPrefs.SetString(gameEnum.flight42unlocked, "true");
                PlayerPrefs.SetString(gameEnum.flight43unlocked, "true");
                PlayerPrefs.SetString(gameEnum.flight51unlocked, "true");
                PlayerPrefs.SetString(gameEnum.flight52unlocked, "true");
                PlayerPrefs.SetString(gameEnum.flight53unlocked, "true");
                PlayerPrefs.SetString(gameEnum.gplusclicked, "true");


            
        }



        if (purchase.productId == "com.galvidor.airplanedriverparking.unlockalllevelsandplanes")

        {

            // Stores a level count of 10, which passes every level test in Levelselection (the
            // highest is >= 10), and also sets all the plane keys.
            PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 10);
            PlayerPrefs.SetString(gameEnum.flight21unlocked, "true");
            PlayerPrefs.SetString(gameEnum.flight22unlocked, "true");
            PlayerPrefs.SetString(gameEnum.flight23unlocked, "true");
            PlayerPrefs.SetString(gameEnum.flight31unlocked, "true");
            PlayerPrefs.SetString(gameEnum.flight32unlocked, "true");
            PlayerPrefs.SetString(gameEnum.flight33unlocked, "true");
            PlayerPrefs.SetString(gameEnum.flight41unlocked, "true");
            PlayerPrefs.SetString(gameEnum.flight42unlocked, "true");
            PlayerPrefs.SetString(gameEnum.flight43unlocked, "true");
            PlayerPrefs.SetString(gameEnum.flight51unlocked, "true");
            PlayerPrefs.SetString(gameEnum.flight52unlocked, "true");
            PlayerPrefs.SetString(gameEnum.flight53unlocked, "true");
            PlayerPrefs.SetString(gameEnum.gplusclicked, "true");

        }
        checkLocks();
    }
    /// <summary>
    /// Only ends the pending state; no keys are written.
    /// </summary>
    void purchaseFailedEvent(string error, int errorcode)

    {
        onTimeclick = false;
    }


    void queryInventoryFailedEvent(string error)
    {
    }
    /// <summary>
    /// Called with the purchases the account already owns, so unlocks bought earlier are written
    /// again every time this scene starts.
    /// </summary>
    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        // The counts and full objects are only logged and do not affect the keys.
        Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
        Prime31.Utils.logObject(purchases);
        Prime31.Utils.logObject(skus);

        // Purchases are applied one at a time. Several owned products set overlapping keys, and
        // writing a key again stores the same value.
        foreach (GooglePurchase purchase in purchases)
        {


            if (purchase.productId == "com.galvidor.airplanedriverparking.noads")

            {

                PlayerPrefs.SetString(gameEnum.NoAds, "true");

            }



            

            if (purchase.productId == "com.galvidor.airplanedriverparking.unlockallplanes")

            {

               
                
                    PlayerPrefs.SetString(gameEnum.flight21unlocked, "true");
                    PlayerPrefs.SetString(gameEnum.flight22unlocked, "true");
                    PlayerPrefs.SetString(gameEnum.flight23unlocked, "true");
                    PlayerPrefs.SetString(gameEnum.flight31unlocked, "true");
                    PlayerPrefs.SetString(gameEnum.flight32unlocked, "true");
                    PlayerPrefs.SetString(gameEnum.flight33unlocked, "true");
                    PlayerPrefs.SetString(gameEnum.flight41unlocked, "true");
                    PlayerPrefs.SetString(gameEnum.flight42unlocked, "true");
                    PlayerPrefs.SetString(gameEnum.flight43unlocked, "true");
                    PlayerPrefs.SetString(gameEnum.flight51unlocked, "true");
                    PlayerPrefs.SetString(gameEnum.flight52unlocked, "true");
                    PlayerPrefs.SetString(gameEnum.flight53unlocked, "true");
                    PlayerPrefs.SetString(gameEnum.gplusclicked, "true");


               

            }



            if (purchase.productId == "com.galvidor.airplanedriverparking.unlockalllevelsandplanes")

            {

                // Here the count is set to 15, not the 10 used after a fresh purchase. Both values
                // are at least 10, so Levelselection opens all ten levels either way.
                PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 15);
                PlayerPrefs.SetString(gameEnum.flight21unlocked, "true");
                PlayerPrefs.SetString(gameEnum.flight22unlocked, "true");
                PlayerPrefs.SetString(gameEnum.flight23unlocked, "true");
                PlayerPrefs.SetString(gameEnum.flight31unlocked, "true");
                PlayerPrefs.SetString(gameEnum.flight32unlocked, "true");
                PlayerPrefs.SetString(gameEnum.flight33unlocked, "true");
                PlayerPrefs.SetString(gameEnum.flight41unlocked, "true");
                PlayerPrefs.SetString(gameEnum.flight42unlocked, "true");
                PlayerPrefs.SetString(gameEnum.flight43unlocked, "true");
                PlayerPrefs.SetString(gameEnum.flight51unlocked, "true");
                PlayerPrefs.SetString(gameEnum.flight52unlocked, "true");
                PlayerPrefs.SetString(gameEnum.flight53unlocked, "true");
                PlayerPrefs.SetString(gameEnum.gplusclicked, "true");

            }
        }
        // Re-runs the lock checks against the keys just written.
        checkLocks();
    }
}
