/*
 * Points the speed needle at speed times factor and turns odometer dials from the car's total
 * distance; a negative distance wraps by adding 100000000.
 */
using UnityEngine;

public class JDisplaySpeed : MonoBehaviour {
	public JCar car;
	
	public Transform[] dials;
	public float factor = 24f/20f;
	
	void Start () {
	
	}
	
	void Update () {
		transform.localRotation = Quaternion.Euler(0, car.CurrentSpeed*factor, 0);
	
		int value = (int)car.TotalDistance;
		if(value < 0)
		{
			value = 100000000 + value;
		}
		// The last two digits roll the lowest dial between steps, and that roll carries up only
		// past a 9: 1299 gives 107.64 degrees on the first dial and 36 on the next.
		int cent = value % 100;
		value /= 100;	
		for(int i = 0; i < dials.Length; i++)
		{
			int hundred = value % 10;			
			float rotation = (hundred + 0.01f*cent)*360f/10f;
			if(hundred < 9) {
				cent = 0;
			}
			value /= 10;
			dials[i].localRotation = Quaternion.Euler(- rotation, 0, 0);
		}
	}
}
