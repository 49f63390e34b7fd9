/*
 * Holds the string keys for the score, unlocked levels, vehicle unlocks, the ad setting and a
 * sign-in flag; the fields are static and not readonly, so they can be reassigned at runtime.
 */
using UnityEngine;

public class gameEnum : MonoBehaviour {

	public static string Score = "Score";
	public static string LevelsUnlocked = "LevelsUnlocked";
	public static string flight21unlocked = "bike1data";
	public static string flight22unlocked = "bike2data";
	public static string flight23unlocked = "bike3data";
	
	/// <summary>
	/// Several fields share the same key string, so they read and write a single stored value;
	/// flight32, flight33 and flight42 all use one key.
	/// </summary>
	public static string flight31unlocked = "bike4data";
	public static string flight32unlocked = "bike5data";
	public static string flight33unlocked = "bike5data";
	
	public static string flight41unlocked = "bike4data";
	public static string flight42unlocked = "bike5data";
	public static string flight43unlocked = "bike5data";
	
	public static string flight51unlocked = "bike4data";
	public static string flight52unlocked = "bike5data";
	public static string flight53unlocked = "bike5data";
	
	
	public static string NoAds = "NoAds";
	
	
	/// <summary>
	/// Holds the text false, not a bool.
	/// </summary>
	public static string gplusclicked = "false";
	
	
	void Start () {
	
	}
	
}
