using UnityEngine;
using System;

[Serializable]
public class LoadLevel : MonoBehaviour
{
	[NonSerialized]
	public static int levelIndex;
	[NonSerialized]
	public static bool isTouchSteerEnabled;

	/// <summary>
	/// The loading scene goes straight on to the level chosen before it.
	/// </summary>
	public void Start(){
		Application.LoadLevel(levelIndex);
	}
}
