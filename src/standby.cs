/*
 * Plays the attached audio 12 seconds after start, and calls Play again on every frame that
 * JControlledCar.skip is true, which restarts it from the beginning.
 */
using UnityEngine;

public class standby : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    audio.PlayDelayed(12);
	}
	
	// Update is called once per frame
	void Update () {
	    if(JControlledCar.skip) //once slected begin
        {
            audio.Play();
        }
	}
}
