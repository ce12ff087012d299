/*
 * While the shared static isOn is set, the flare's range follows a sine wave clamped to between 0
 * and maxIntensity; otherwise range and intensity are zero.
 */
using UnityEngine;
using System;

[Serializable]
public class Lights : MonoBehaviour
{
	// Public member data
	public Light flare;
	public float rotSpeed;
	public float rotOffset;
	public float maxIntensity;
    [NonSerialized]
	public static  bool isOn=true;
	
	public void Update (){
		if(isOn){
	   var value = Mathf.Sin( Time.time * rotSpeed + (rotOffset * Mathf.Deg2Rad)) * maxIntensity;
	   flare.range =  Mathf.Clamp(value, 0, maxIntensity);//The amplitude.
	   flare.intensity = 8;
		}else{
		flare.range = 0;//The amplitude.
	   flare.intensity = 0;
		}
	}
	
}
