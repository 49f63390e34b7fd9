/*
 * Stand-in for the ad network that IntegerAdsManager calls, written from the game's calls only.
 * It loads no ad: show logs the request, counts it in requests and returns false.
 */
using UnityEngine;

namespace AppodealAds.Unity.Api
{
	public static class Appodeal
	{
		public const int INTERSTITIAL = 3;

		/// <summary>
		/// How many times show was called.
		/// </summary>
		public static int requests;

		public static bool show(int adTypes, string placement)
		{
			requests++;
			Debug.Log("Appodeal.show(" + adTypes + ", " + placement + "): stand-in, no ad loaded");
			return false;
		}
	}
}
