using UnityEngine;
using System;

[Serializable]
public class Chaser : MonoBehaviour
{
	// Public member data
	public Transform leader;
	public Transform follower;
	public float speed;
	public float chaseRange;
	private float range;
	
	
	/// <summary>
	/// Constructor 
	/// </summary>
	public Chaser()
	{
		// Init value
		speed = 2;
		chaseRange = 10;
	}
 
 	/// <summary>
	/// Each frame.
	/// </summary>
	public void Update()
	{
	   range = Vector3.Distance(follower.position, leader.position);
	    // Chasing happens only within chaseRange, for example 10 units. Beyond that the follower
	    // stays where it is.
	    if (range <= chaseRange) {
	        follower.LookAt(leader);
	        // Translate moves along the follower's own forward axis, which LookAt has just turned
	        // toward the leader.
	        follower.Translate(speed * Vector3.forward * Time.deltaTime);
	    }
	}
}
