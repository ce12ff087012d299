/*
 * Spins the object by speed degrees per second on each axis, and only while a camera renders it.
 */
using UnityEngine;

[System.Serializable]
public class SimpleRotate : MonoBehaviour
{
	public Vector3 speed ;
	
	public void OnBecameVisible () {
		enabled = true;
	}
	
	public void OnBecameInvisible () {
		enabled = false;
	}
	
	public void Update (){
		transform.Rotate( Time.deltaTime*speed.x, Time.deltaTime*speed.y, Time.deltaTime*speed.z );
	}

	public void Main (){
	}
}
