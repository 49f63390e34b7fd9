/*
 * On start, requests the LEVEL_FAIL ad from IntegerAdsManager.Instance, whatever scene is loaded.
 */
using UnityEngine;

public class setupscript : MonoBehaviour {
	// Use this for initialization
	void Start () {
        screenname(Application.loadedLevelName);
	}
    void screenname(string scenename)
    {
        IntegerAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
    }
	// Update is called once per frame
	void Update () {
	
	}
}
