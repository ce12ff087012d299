/*
 * Places a wheel model on the ground below its WheelCollider, or at full suspension extension when
 * the ray misses. It then turns the model to match the collider's steer angle and the spin
 * accumulated from rpm. With itsTank set, the collider's steer angle is forced to 0.
 */
using UnityEngine;
using System;

    [Serializable]
    public class WheelAlignment_Script: MonoBehaviour
	{
		// Public member data
        public WheelCollider CorrespondingCollider;
       	public bool itsTank;
	   
		// Private member data
		   private float RotationValue;
   

		public void Update()
		{
		   RaycastHit  Hit;
	       var ColliderCenterPoint =  CorrespondingCollider.transform.TransformPoint(CorrespondingCollider.center);

	       //Check if the wheel is on the ground or not
	       if ( Physics.Raycast ( ColliderCenterPoint, - CorrespondingCollider.transform.up, out Hit, CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius ) ) {
	          transform.position = Hit.point +  CorrespondingCollider.transform.up * CorrespondingCollider.radius;
	       }
	       else {       
	          transform.position = ColliderCenterPoint - CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance ;
	       }
		     if(itsTank)
		      CorrespondingCollider.steerAngle  = 0;
		      
		     //Setting the transform
	          transform.rotation =  CorrespondingCollider.transform.rotation * Quaternion.Euler ( RotationValue,  
		                                                                            CorrespondingCollider.steerAngle  ,
		                                                                            0  );
		                                                                                                        
		   // rpm times 360 degrees over 60 seconds gives degrees per second, hence the factor 6;
		   // times deltaTime this gives the spin added this frame.
		   RotationValue += CorrespondingCollider.rpm * 6 * Time.deltaTime;
		   
		   WheelHit hit;
		   CorrespondingCollider.GetGroundHit(out hit);
		}
	}
