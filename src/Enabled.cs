using UnityEngine;

/// <summary>
/// Sits on the garage object beside selectCar: a click on it opens the menu and shows the car
/// selection, the reverse of selectCar.OpenOrCloseMenu.
/// </summary>
[System.Serializable]
public class Enabled : MonoBehaviour
{
	public MenuWindow menu;

	public void OnMouseUp(){
		menu.enabled = true;
		GetComponent<selectCar>().isControlsShown = true;
	}
}
