/*
 * Keeps a wheel mesh on its WheelCollider: each frame it places the mesh at the ground contact or
 * at full suspension drop, then spins and steers it from the collider.
 */
using UnityEngine;

public class wheelalign : MonoBehaviour {

	float rotationvalue=0.0f;
	public WheelCollider corresponding;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		RaycastHit hit;
		Vector3 supstart=corresponding.gameObject.transform.TransformPoint(corresponding.center);
		// The ray reaches the suspension travel plus the radius; a hit puts the wheel centre one
		// radius above the ground.
		if(Physics.Raycast(supstart,-corresponding.gameObject.transform.up, out hit, corresponding.suspensionDistance + corresponding.radius))
		{
			transform.position = hit.point + corresponding.gameObject.transform.up * corresponding.radius;
		}
		else{
			transform.position=supstart - corresponding.gameObject.transform.up*corresponding.suspensionDistance;
		}
		
		// rpm times 6 is degrees per second, since 360/60 = 6.
		rotationvalue+=corresponding.rpm*6f*Time.deltaTime;
		transform.rotation=corresponding.gameObject.transform.rotation*Quaternion.Euler(rotationvalue,corresponding.steerAngle,0);
	}

	void OnCollisionEnter(Collision col) {
		if (col.gameObject ){
			// Any object that collides is made a child of the wheel.
			col.transform.parent = transform;
		}
	}
}
