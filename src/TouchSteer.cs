using UnityEngine;
using System;

[Serializable]
public class TouchSteer : MonoBehaviour
{
	// Public member data
	/// <summary>
	/// Degrees, counter-clockwise positive; CarControlRemote inverts it.
	/// </summary>
	[NonSerialized]
	public static float wheelAngle;
	/// <summary>
	/// The full lock, which CarControlRemote's factor 0.00209 maps to about 1.
	/// </summary>
	public float maxAngle = 478;
	public float returnSpeed = 5;

	// Private member data
	private int fingerId = -1;
	private float lastAngle;

	/// <summary>
	/// A touch that begins on the wheel's GUITexture turns it by the change in the touch's angle
	/// around the wheel's centre. With no touch on it, the wheel returns toward 0.
	/// </summary>
	public void Update(){
		GUITexture wheel = GetComponent<GUITexture>();
		Rect rect = wheel.GetScreenRect();
		bool held = false;
		for(int k=0;k<Input.touchCount;k++){
			Touch touch = Input.GetTouch(k);
			float angle = Mathf.Atan2(touch.position.y - rect.y - rect.height / 2, touch.position.x - rect.x - rect.width / 2) * Mathf.Rad2Deg;
			if(touch.phase == TouchPhase.Began && wheel.HitTest(touch.position)){
				fingerId = touch.fingerId;
				lastAngle = angle;
			}
			if(touch.fingerId != fingerId)
				continue;
			if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
				fingerId = -1;
				continue;
			}
			held = true;
			// The change is taken the short way round, so crossing ±180 degrees does not jump.
			wheelAngle = Mathf.Clamp(wheelAngle + (angle - lastAngle + 540) % 360 - 180, -maxAngle, maxAngle);
			lastAngle = angle;
		}
		if(!held)
			wheelAngle = Mathf.Lerp(wheelAngle, 0, Time.deltaTime * returnSpeed);
	}
}
