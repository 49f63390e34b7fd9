/*
 * Moves this object along four named waypoints at a level-dependent speed and raises static flags
 * as it passes them. Update advances the target once the object is within waypointRadius and holds
 * it at the last index. On reaching the last point it marks the object landed and sets
 * JControlledCar.skip.
 */
using UnityEngine;
using System.Collections;

public class waypoints : MonoBehaviour {

	public Transform[] waypoints1;
	private bool loop;
	public float waypointRadius=1f;
	private float speed;
	private Vector3 currentHeading, targetHeading;
	private int targetwaypoint;
	private Transform _transform;
	public static bool islanded;
	public static bool camerachange;
	public static bool cam8;
	public static bool tyrestraight;
	private bool waiting, waited;


	// Use this for initialization
	void Start (){

		// waypoints1 must already hold at least four slots, or these assignments throw.
		waypoints1[0]=GameObject.Find("w1").transform;
		waypoints1[1]=GameObject.Find("w2").transform;
		waypoints1[2]=GameObject.Find("w3").transform;
		waypoints1[3]=GameObject.Find("w4").transform;

		_transform=transform;
		targetwaypoint=0;
		islanded=false;
		camerachange=false;
		cam8=false;
		tyrestraight=false;
	}

	// Update is called once per frame
	void Update ()
	{

		if(JControlledCar.currentlevel!=80) {
			speed=45f;
		}
		
		else if(JControlledCar.currentlevel==80){
			speed=20f;
		}

		if(Vector3.Distance(_transform.position,waypoints1[targetwaypoint].position)<=waypointRadius)
		{
			targetwaypoint++;
			if(targetwaypoint>=waypoints1.Length)
			{
				// Index 3 is the last of the four, so the target stays on w4.
				targetwaypoint=3;
			}
		}
		if(targetwaypoint==1){
			cam8=true;
		}
		if(targetwaypoint==2){
			camerachange=true;
		}

		if(targetwaypoint==3){
			if(!waiting){
				waiting=true;
				StartCoroutine(wait());
			}
			if(waited){
			tyrestraight=true;
			// After the 1.5-second wait the speed is reset to 50 and cut to 50 - 50/1.75, about
			// 21.4, on each frame, so the final approach runs at that rate.
			speed=50f;
			
			if(speed>=0f){
				speed=speed-speed/1.75f;
				}
			}
		}
		_transform.position=Vector3.MoveTowards(_transform.position,waypoints1[targetwaypoint].position,Time.deltaTime*speed);
		
		if(_transform.position==waypoints1[3].position){
			camerachange=false;
			islanded=true;
			print("speed decrease");
			JControlledCar.skip=true;
		}else{
			islanded=false;
		}

		// Once skip is set, the object is placed on w4 every frame.
		if(JControlledCar.skip){
			_transform.position=waypoints1[3].position;
			camerachange=false;
			islanded=true;
		}
	}

	IEnumerator wait(){
		yield return new WaitForSeconds(1.5f);
		waited=true;
	}
}
