/*
 * Shows a settings screen: on start the background fades in from transparent, and half a second
 * later the home and sound buttons slide in from y = −5, all with spring easing. Each tap is cast
 * as a ray from this object's camera; hitting a collider named HomeBtn_Setting stores Menu as the
 * Loading scene's target and opens Loading.
 */
using UnityEngine;

public class settingsnew : MonoBehaviour {
    public GameObject setting_bg;
    public GameObject homen_setting;
    public GameObject sound_setting;
    // Use this for initialization
    void Awake()
    {

    }
	void Start () {
        iTween.FadeFrom(setting_bg.gameObject, iTween.Hash("alpha", 0, "time", 1.0f, "delay", 0.1f, "easeType", "spring"));
        iTween.MoveFrom(homen_setting.gameObject, iTween.Hash("y", -5, "time", 0.5f, "delay", 0.5f, "easeType", "spring"));
        iTween.MoveFrom(sound_setting.gameObject, iTween.Hash("y", -5, "time", 0.5f, "delay", 0.5f, "easeType", "spring"));
	    
    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = camera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit = new RaycastHit();
            // Needs a Camera on this object and colliders on the buttons; a tap that hits nothing
            // does nothing.
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform.name == "HomeBtn_Setting")
                {
                    Loading.levelName = "Menu";
                    Application.LoadLevel("Loading");
                    
                }                
            }
        }
	}
}
