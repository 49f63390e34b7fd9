/*
 * Moves this object at a constant speed toward waypoints in array order. For the first five
 * seconds it only heads for waypoint 0; after that, coming within waypointRadius of the current
 * target advances to the next one. Passing the last waypoint wraps back to 0 and disables the
 * script unless loop is set. In the editor, gizmos draw each waypoint's radius and the path
 * between waypoints.
 */
using UnityEngine;
using System.Collections;

public class wpobstacle : MonoBehaviour
{
    public Transform[] waypoints;			//Array of waypoints
    public float waypointRadius = 1;		//radius until which AI bike can find way to next waypoint
    public float speed = 2.0f;				//car's speed 
    public bool loop;						//for continous looped waypoint
	private Vector3 currentHeading;			//heading of car
	private Vector3 targetHeading;			//head towards the wayoints
	private int targetwaypoint;				//that's mine target waypoint
	private Transform _transform;
    private bool isstart;					//for proper fixing of car with array's sequence
    void Start()
    {                        
        StartCoroutine(wait());
		_transform = transform;
		targetwaypoint = 0 ;
		isstart = false;
	}
void Update()
{
    
		// Needs at least one waypoint; until wait sets isstart, the target stays at index 0 even
		// when it is reached.
		if(isstart && Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
        {
			targetwaypoint++;
			if (targetwaypoint >= waypoints.Length)
			{
				targetwaypoint = 0;
				if (!loop) {
					// Disabling stops later Updates, but the rest of this call still moves one
					// step toward waypoint 0.
					enabled = false;
				}
			}
		}
		// MoveTowards never passes the target; the step is speed × deltaTime, for example 2 ×
		// 0.0167 ≈ 0.033 units per frame.
		_transform.position =Vector3.MoveTowards (_transform.position, waypoints [targetwaypoint].position, Time.deltaTime * speed)	;
		// Exact equality can hold because MoveTowards returns the target itself once it is within
		// one step.
		if(_transform.position==waypoints[waypoints.Length-1].position)
		{
			print("destination");
		}
	}
	//---------------FOR GIZMOS-----------------------
	public void OnDrawGizmos(){
	    if(waypoints == null){
			return;
		}
		for(int i = 0; i < waypoints.Length; i++){
			Gizmos.color = new Color(0.9f,0,0,0.3f);
			Gizmos.DrawSphere(waypoints[i].position, waypointRadius);
			Gizmos.color = Color.red;			
			Vector3 pos = waypoints[i].position;			
			if(i > 0){
				Vector3 prev = waypoints[i - 1].position;
				Gizmos.DrawLine(prev, pos);
			}			
		}
	}
    //---wait 5 secs to play sound and smoothfollow activates after few secs
	IEnumerator wait()
	{	
		yield return new WaitForSeconds(5);                
		isstart = true;

	}
}
