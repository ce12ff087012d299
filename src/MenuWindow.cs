using UnityEngine;
using System;

/// <summary>
/// A menu window; enabled shows or hides it.
/// </summary>
[Serializable]
public class MenuWindow : MonoBehaviour
{
	public MenuElement[] Elements;
}

[Serializable]
public class MenuElement
{
	public bool isLocked = true;

	public void Locked(bool locked){
		isLocked = locked;
	}
}
