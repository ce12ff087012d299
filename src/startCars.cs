/*
 * Records each car's starting pose. When a non-AI collider stays in the trigger, it restores the
 * cars to those poses, activates them and resets their AI one at a time, 0.1 s apart. Leaving the
 * trigger cancels any start still under way and deactivates the cars.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class startCars : MonoBehaviour
{

	public GameObject [] gameObects;
	public bool  areStarted = false;
	private bool isStarting = false;

	private Vector3[] positionOfObjects ;
	private Quaternion[] rotationOfObjects ;


	// Use this for initialization
	public void Start (){
		// The arrays are indexed in step with gameObects, so entries must not be added or
		// reordered after Start.
		positionOfObjects = new Vector3[gameObects.Length] ;
		rotationOfObjects = new Quaternion[gameObects.Length]  ;
		for (int i = 0; i< gameObects.Length;i++) {
			gameObects [i].SetActive (areStarted);
			positionOfObjects [i] = gameObects [i].gameObject.transform.position;
			rotationOfObjects[i] = gameObects [i].gameObject.transform.rotation;
		}
	}




	/// <summary>
	/// Unity runs this as a coroutine on every physics step the collider stays; isStarting and
	/// areStarted let only the first one do the work.
	/// </summary>
	public IEnumerator OnTriggerStay (Collider other){
		
		if (!areStarted && !isStarting) {
			int i = 0;
			if (!other.transform.name.Contains("AI") ) 
			{
				isStarting = true;
				for(i=0;i<gameObects.Length;i++)
				{
					gameObects[i].transform.position = positionOfObjects[i];
					gameObects[i].transform.rotation = rotationOfObjects[i];
					gameObects [i].SetActive (true);
					gameObects[i].gameObject.GetComponent<AICar_Script>().Reset();
					yield return new WaitForSeconds(0.1f);
					// OnTriggerExit clears isStarting, so a start interrupted partway stops here
					// instead of activating the remaining cars.
					if (!isStarting) yield break;

				}
					areStarted = true;
					isStarting = false;

			}

				
		}
		
	}

	/// <summary>
	/// Stops a start still under way, deactivates the cars in the same staggered order, then clears
	/// areStarted.
	/// </summary>
	public IEnumerator OnTriggerExit (Collider other){

		int i = 0;
		if  (!other.transform.name.Contains("AI") )

		{
			isStarting = false;
			for(i=0;i<gameObects.Length;i++)
			{

				gameObects [i].SetActive (false);
				yield return new WaitForSeconds(0.1f);

			}

			areStarted = false;
		}
	}

	public void Main (){
	}
}
