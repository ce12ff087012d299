using UnityEngine;
using System;

[Serializable]
public class CarMain : MonoBehaviour
{
	// Public member data
	public CarControl[] cars;
	[NonSerialized]
	public static int selectedCar;

	/// <summary>
	/// Activates the selected car, deactivates the others and returns it.
	/// </summary>
	public CarControl getSelectedCar(){
		for(int i=0;i<cars.Length;i++)
			cars[i].gameObject.SetActive(i == selectedCar);
		return cars[selectedCar];
	}
}
