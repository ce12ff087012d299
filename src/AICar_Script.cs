using UnityEngine;
using System;

[Serializable]
public class AICar_Script : MonoBehaviour
{
	// Public member data
	public Transform[] waypoints;
	public float waypointDistance = 5;
	public float throttle = 0.6f;

	// Private member data
	private int currentWaypoint;

	/// <summary>
	/// Takes the next waypoint (wrapping) once within waypointDistance, then steers toward the
	/// current one through the car's own CarControl and drives on.
	/// </summary>
	public void Update(){
		CarControl car = GetComponent<CarControl>();
		if(Vector3.Distance(transform.position, waypoints[currentWaypoint].position) < waypointDistance)
			currentWaypoint = (currentWaypoint + 1) % waypoints.Length;
		Vector3 target = transform.InverseTransformPoint(waypoints[currentWaypoint].position);
		car.readUserInput = true;
		car.steerInput = Mathf.Clamp(target.x / target.magnitude, -1, 1);
		car.motorInput = throttle;
	}

	/// <summary>
	/// Starts again from the first waypoint with the car stopped.
	/// </summary>
	public void Reset(){
		CarControl car = GetComponent<CarControl>();
		currentWaypoint = 0;
		car.steerInput = 0;
		car.motorInput = 0;
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
	}
}
