using UnityEngine;
using System;

[Serializable]
public class LevelComplete
: MonoBehaviour
{
	// Public member data
	public MenuWindow levelWindow;
	
	
	
	// Private member data
	private int levelsNum;
	
	/// <summary>
	/// Each frame.
	/// </summary>
	public void	Update(){
		
		// Holding P wipes every saved preference, including level unlocks.
		if(Input.GetKey("p"))
		PlayerPrefs.DeleteAll();
	}
	
	/// <summary>
	/// Method called when object is associated in a scene
	/// </summary>
    public void Start (){
		// Check if it not Menu window
		if(!levelWindow)
		levelWindow = this.GetComponent(typeof(MenuWindow))  as MenuWindow;	
		
		if(levelWindow)
		{
			// Saved keys are indexed from zero and match element positions, so each key found
			// unlocks the same-numbered element.
			for(var a=0;a<levelWindow.Elements.Length;a++)
			if(PlayerPrefs.HasKey("UnlockLevel"+a))
		    levelWindow.Elements[a].Locked(false);	
		}
	}
	
	
	/// <summary>
	/// Public method for Complete Level (Unlock Next Level)
	/// </summary>
	/// <param name='index'>
	/// Index.
	/// </param>
	public void CompleteLevel(int index){
		// Check if it not Menu window
		if((levelWindow)&&(levelWindow.Elements.Length > index + 1))
		levelWindow.Elements[index + 1].Locked(false);
		
		// The value is ignored when loading; only the key's existence counts.
		PlayerPrefs.SetInt("UnlockLevel"+(index + 1),1);
	}
	
	
	/// <summary>
	/// Unlock Level 
	/// </summary>
	/// <param name='index'>
	/// Level Number.
	/// </param>
	public void UnlockLevel(int index){
		// Check if it not Menu window
		if((levelWindow)&&(levelWindow.Elements.Length > index))
		levelWindow.Elements[index].Locked(false);
		
		PlayerPrefs.SetInt("UnlockLevel"+(index),1);
	}
	
}
