/*
 * Turns the object's local rotation each frame toward an open or closed angle around X, Y or Z,
 * chosen by the good_car flags. The open state is static, so every CloseDoo instance follows the
 * same flag. Pressing F toggles it, but only after a collision with an object whose name contains
 * "Cube" has set enter.
 */
using UnityEngine;

[System.Serializable]
public class CloseDoo : MonoBehaviour
{
	public float smooth = 2.0f;
	public float DoorOpenAngle = 90.0f;
	public float DoorCloseAngle = 0.0f;
	/// <summary>
	/// Static, so one toggle opens or closes every door using this component.
	/// </summary>
	public static bool open = false;
	public bool enter = false;
	public bool good_car_y = false;
	public bool good_car_z = false;	

	public void Update (){
		// The flags are checked in order, so if both are set, good_car_y wins and the Z branch
		// never runs.
		if (!good_car_y && !good_car_z)
		{
			if(open==true ) {
				Quaternion targetRotationOpen = Quaternion.Euler (DoorOpenAngle,0 , 0);
				// Slerp with t = deltaTime * smooth eases in: at 60 fps and smooth 2, t is about
				// 0.033, so each frame covers about 3% of the remaining angle.
				transform.localRotation = Quaternion.Slerp (transform.localRotation, targetRotationOpen, Time.deltaTime * smooth);
			}
			if(!open) {
				Quaternion targetRotationClose = Quaternion.Euler (DoorCloseAngle,0 , 0);
				transform.localRotation = Quaternion.Slerp (transform.localRotation, targetRotationClose, Time.deltaTime * smooth);
			}
			// GetKeyDown is true only on the frame of the press, so holding F toggles once; the
			// new state is applied next frame.
			if(enter==true && Input.GetKeyDown("f") ) { open = !open; }
		}
		else if (good_car_y)
		{
			if(open==true) {
				Quaternion targetRotationOpen = Quaternion.Euler (0,DoorOpenAngle , 0);
				transform.localRotation = Quaternion.Slerp (transform.localRotation, targetRotationOpen, Time.deltaTime * smooth);
			}
			if(!open) {
				Quaternion targetRotationClose = Quaternion.Euler (0,DoorCloseAngle , 0);
				transform.localRotation = Quaternion.Slerp (transform.localRotation, targetRotationClose, Time.deltaTime * smooth);
			}
			if(enter==true && Input.GetKeyDown("f") ) { open = !open; }
		}
		else if (good_car_z)
		{
			if(open==true) {
				Quaternion targetRotationOpen = Quaternion.Euler (0,0 , DoorOpenAngle);
				transform.localRotation = Quaternion.Slerp (transform.localRotation, targetRotationOpen, Time.deltaTime * smooth);
			}
			if(!open) {
				Quaternion targetRotationClose = Quaternion.Euler (0,0 , DoorCloseAngle);
				transform.localRotation = Quaternion.Slerp (transform.localRotation, targetRotationClose, Time.deltaTime * smooth);
			}
			if(enter==true && Input.GetKeyDown("f") ) { open = !open;}
		}
	}

	public void OnCollisionEnter(Collision collision){
		// Closes the door on contact, and every colliding object's name is logged.
		if(collision.transform.name.Contains("Cube")){
			enter = true;
			open = false;
		}
		print(collision.transform.name);
	}

	public void Main (){
	}
}
