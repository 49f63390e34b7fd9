/*
 * The Loading scene's script: loads the scene named by levelName.
 */
using UnityEngine;

public class Loading : MonoBehaviour {
	public static string levelName;
	
	void Start () {
		Application.LoadLevel(levelName);
	}
}
