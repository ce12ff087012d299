using UnityEngine;
using System;

[Serializable]
public class CarControl : MonoBehaviour
{
	// Public member data
	public WheelCollider FrontRight, FrontLeft, RearRight, RearLeft;
	public float maxSteerAngle = 30;
	public float maxMotorTorque = 400;
	public float maxBrakeTorque = 1500;
	[NonSerialized]
	public float steerInput, motorInput, brakeInput, handbrakeInput;
	/// <summary>
	/// 0 is neutral: the motor drives no wheel.
	/// </summary>
	[NonSerialized]
	public int gearInput = 1;
	[NonSerialized]
	public bool readUserInput;

	/// <summary>
	/// Each frame the wheels follow the inputs, while readUserInput is set. A negative motorInput
	/// reverses.
	/// </summary>
	public void Update(){
		if(!readUserInput)
			return;
		FrontRight.steerAngle = FrontLeft.steerAngle = steerInput * maxSteerAngle;
		RearRight.motorTorque = RearLeft.motorTorque = gearInput == 0 ? 0 : motorInput * maxMotorTorque;
		FrontRight.brakeTorque = FrontLeft.brakeTorque = brakeInput * maxBrakeTorque;
		RearRight.brakeTorque = RearLeft.brakeTorque = (brakeInput + handbrakeInput) * maxBrakeTorque;
	}
}
