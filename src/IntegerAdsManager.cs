/*
 * Shows an interstitial ad for a game screen unless ads were bought off; Instance makes the
 * manager on first use and again after a scene change destroyed it.
 */
using UnityEngine;
using AppodealAds.Unity.Api;

public class IntegerAdsManager : MonoBehaviour {
	private static IntegerAdsManager instance;
	
	public static IntegerAdsManager Instance {
		get {
			if(instance == null) {
				instance = new GameObject("IntegerAdsManager").AddComponent<IntegerAdsManager>();
			}
			return instance;
		}
	}
	
	public void ShowAd(GameState state)
	{
		if(PlayerPrefs.GetString(gameEnum.NoAds) == "true") {
			return;
		}
		Appodeal.show(Appodeal.INTERSTITIAL, state.ToString());
	}
}
