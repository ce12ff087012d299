/*
 * Runs a car selection screen. Start loads the saved unlocked list and the money total. Each
 * frame, Update either shows a spinning preview of the selected spawnObjects entry with arrow
 * controls or hides the preview and restores other scene objects, depending on isControlsShown.
 * The arrows cycle through spawnObjects and replace the preview instance. OnGUI draws a race
 * button, which passes the choice through static fields before loading scene 1, and a back button
 * that toggles a menu.
 */
using UnityEngine;
using System.IO;

[System.Serializable]
public class selectCar : MonoBehaviour
{
	private Vector3 positionToInstantiate;
	public GameObject[]  spawnObjects;
	private int currentSelectedCar ;
	private Quaternion rotation;
	public static GameObject currentObject;
	private GameObject preInstantatedObject;
	private string nameOfObject = string.Empty ;
	/// <summary>
	/// Evaluated once when the component is created, so later resolution changes do not move the
	/// GUI layout.
	/// </summary>
	private int w = Screen.width / 2;
	private int h = Screen.height / 2; 
	public int fontSize;
	public Texture raceGuiTexture  ;
	public Texture backGuiTexture  ;
	public Texture moneyBackground;
	private float moneyEarned =0;
	public static int levelIndex = 0 ;
	public GUIStyle MyguiStyle ;
	private int counterOfLevelsAchivemend = 0;
	private Enabled enabledTrigger;
	private string level1 ;
	private string level2;
	private string level3 ;
	private string level4  ; 
	private string level5 ;
	private string level6;
	private string level7  ;
	private string level8  ; 
	private string level9  ;
	private string levelToDisplay1 ;
	private string levelToDisplay2 ;
	private string levelToDisplay3 ;
	private string levelToDisplay4 ; 
	private string levelToDisplay5 ;
	private string levelToDisplay6 ;
	private string levelToDisplay7 ;
	private string levelToDisplay8; 
	private string levelToDisplay9 ; 
	public MenuWindow MenuObject;
	public MenuWindow MenuObjectBack;

	private string textForBuyMode;
	public bool isControlsShown = false ;
	private string fileContents = string.Empty ;
	private MySmoothFolow  CameraSmoothX ;
	public GameObject objToDo;
	private Vector3 oldPos ;
	public GameObject gotoGAme;
	public GameObject[] arryOfGameObj ;

	public GUITexture leftControl ; 
	public GUITexture rightControl;

	public void Start (){
		textForBuyMode = "Locked!\nYou need ${0}\n to UNLOCK this Car ";
		enabledTrigger = (Enabled)gameObject.GetComponent(typeof(Enabled));
		CameraSmoothX = (MySmoothFolow)Camera.main.GetComponent(typeof(MySmoothFolow));
		level1 = "15000";
		level2 = "30000";
		level3 = "45000";
		level5 = "85000";
		level6 = "100000";
		level7 = "150000";
		level8 = "200000";
		level9 = "270000";

		levelToDisplay1 = "15 000";
		levelToDisplay2 = "30 000";
		levelToDisplay4 = "65 000";
		levelToDisplay5 = "85 000";
		levelToDisplay6 = "100 000";
		levelToDisplay7 = "150 000";
		levelToDisplay8 = "200 000";
		levelToDisplay9 = "270 000";
		// Restores normal time in case an earlier scene left time paused or slowed.
		Time.timeScale=1;
		positionToInstantiate.x = 7f;
		positionToInstantiate.y = 0.5210953f ;
		positionToInstantiate.z = 3f;
		// Saved so objToDo can be put back when the preview is hidden.
		oldPos = objToDo.transform.position;
		

	 
		readCars();

		// Each line is parsed as a float and summed, so lines "100" and "250.5" give 350.5; a
		// blank or non-numeric line makes float.Parse throw.
		if (File.Exists(Application.persistentDataPath + "/money.txt"))
		{
			StreamReader theReader = File.OpenText(Application.persistentDataPath+"/money.txt");
			for (;;)
			{
				string line = theReader.ReadLine();

				if (line == null)
				{
					break;
				}
				moneyEarned += float.Parse(line);
			}
			theReader.Close();
		}
	}

	/// <summary>
	/// Loads the whole unlocked-cars file written by WriteToFileCars, one name per line.
	/// </summary>
	public void readCars (){
		if (File.Exists(Application.persistentDataPath + "/levels.txt"))
		{
			StreamReader theReader = new StreamReader(Application.persistentDataPath +"/levels.txt");
			fileContents = theReader.ReadToEnd();
			theReader.Close();

		}
	}

	public void Update (){
		// On Android the back button arrives as Escape.
		if(Application.platform == RuntimePlatform.Android &&  Input.GetKey (KeyCode.Escape))         // did the user press the back button?
			Application.Quit();     
		if (isControlsShown)
		{
			if(gotoGAme.active)
				gotoGAme.active = false;
			crateObject(true);
			// rightControl is still inactive only on the first frame after switching on, so the
			// other objects are hidden once at that transition.
			if(!rightControl.active)
			{
				for (var i= 0;i<arryOfGameObj.Length;i++)
					arryOfGameObj[i].active = false ;
			}
			rightControl.active = true;
			leftControl.active = true;
			Vector3 position = positionToInstantiate;
			position.y += 0.2f;
			objToDo.transform.position = position;

		}
		else {
			if(!gotoGAme.active)
				gotoGAme.active = true;
			crateObject(false);
			if(rightControl.active)
			{
				for (var i= 0;i<arryOfGameObj.Length;i++)
					arryOfGameObj[i].active = true ;
			}
			rightControl.active = false;
			leftControl.active = false;
			objToDo.transform.position = oldPos ;
		}
		if (currentObject && isControlsShown) {
			currentObject.transform.Rotate (Vector3.up * 20f * Time.deltaTime, Space.Self);
			// The first entry grows from scale 1 to 101 in a single step, after which the 101
			// check stops further growth.
			if(currentObject && currentObject.transform.name.Contains("Car") && currentSelectedCar==0)
				if(currentObject.transform.localScale.x!=101)
					currentObject.transform.localScale += new Vector3(100,100,100);
			// Moves 0.11 per frame, not per second: from the spawn height 0.521 it drops to 0.411,
			// 0.301, then 0.191 and stops.
			if (currentSelectedCar >= 1 && currentSelectedCar <= 7)
				if (currentObject.transform.position.y > 0.3f) 
				{
					Vector3 position = currentObject.transform.position;
					position.y -= 0.11f;
					currentObject.transform.position = position;
				}
		}

		// Rises from 0.521 to 0.631, then 0.741, then stops.
		if (currentObject && currentSelectedCar >= 8 && currentSelectedCar <= 9)
			if (currentObject.transform.position.y < 0.7f) 
			{
				Vector3 position = currentObject.transform.position;
				position.y += 0.11f;
				currentObject.transform.position = position;
			}

		if (Input.GetMouseButtonUp (0) &&  leftControl.HitTest( Input.mousePosition ) ) {
			currentSelectedCar++;
			textForBuyMode = "Locked!\nYou need ${0}\n to UNLOCK this Car ";
			// Wraps the index, so with 12 entries, 11 goes to 12 and then to 0; the negative case
			// only arises from the decrement below.
			if(currentSelectedCar<0)
				currentSelectedCar = spawnObjects.Length-1;
			else if(currentSelectedCar>= spawnObjects.Length)
				currentSelectedCar = 0;
			if(preInstantatedObject!= spawnObjects[currentSelectedCar])
				preInstantatedObject = spawnObjects[currentSelectedCar];
			if(preInstantatedObject.transform.name != currentObject.transform.name)
			{
				Destroy(currentObject);
				// Destroy is deferred to the end of the frame, so the old object's rotation can
				// still be read here and the new preview keeps its angle.
				currentObject = (GameObject)Instantiate(preInstantatedObject, positionToInstantiate, currentObject.transform.rotation);
				// Strips the 7-character "(Clone)" suffix Unity adds to instances, so
				// "Car2(Clone)" becomes "Car2".
				nameOfObject = currentObject.transform.name.Remove(currentObject.transform.name.Length - 7,7);
			}
		}
		else if  (Input.GetMouseButtonUp (0) &&  rightControl.HitTest( Input.mousePosition ) ) {
			currentSelectedCar--;
			textForBuyMode = "Locked!\nYou need ${0}\n to UNLOCK this Car ";
			if(currentSelectedCar<0)
				currentSelectedCar = spawnObjects.Length-1;
			else if(currentSelectedCar>= spawnObjects.Length)
				currentSelectedCar = 0;
			if(preInstantatedObject!= spawnObjects[currentSelectedCar])
				preInstantatedObject = spawnObjects[currentSelectedCar];
			if(preInstantatedObject && preInstantatedObject.transform.name != currentObject.transform.name)
			{
				Destroy(currentObject);
				currentObject = (GameObject)Instantiate(preInstantatedObject, positionToInstantiate, currentObject.transform.rotation);
			}		

		}
	}

	/// <summary>
	/// Called every frame, so it only acts on a change: it spawns the selected prefab when shown
	/// and missing, and destroys it when hidden.
	/// </summary>
	public  void  crateObject (bool show){
		if (show && !currentObject ) {

			if (spawnObjects.Length > 0) {
				currentObject = (GameObject)Instantiate(spawnObjects[currentSelectedCar], positionToInstantiate, Quaternion.identity);
			
			}
		} else if (!show && currentObject) {
			Destroy (currentObject);
		}
	}




	public void OnGUI (){
		// At a height of 800 px this gives 100, so buttons use 33 and labels use 50, because the
		// second label assignment overrides the first. The style padding becomes top 18 and left
		// 20.
		fontSize = Screen.height / 8;
		GUI.skin.label.fontSize = fontSize ;   
		GUI.skin.button.fontSize = fontSize/3 ;
		GUI.skin.label.fontSize = fontSize /2;
		
		MyguiStyle.fontSize = fontSize /3 ;
		MyguiStyle.padding.top = (int)(fontSize/5.5f) ;
		MyguiStyle.padding.left = fontSize/5;
		
		
		
		
		// With w=640 and h=360, the rect is at x 1088, y 612, 128 wide and 60 tall. Indices up to
		// 9 pass the car through CarMain, while 10 and 11 only pick another LoadLevel index.
		if (GUI.Button (new Rect (w*1.8f - w / 10, h*1.7f, w/5, h/6),raceGuiTexture )) {
			
			
			if(currentSelectedCar<=9 ){
				LoadLevel.levelIndex = 2; 
				CarMain.selectedCar = currentSelectedCar;
				Application.LoadLevel(1);}
			if (currentSelectedCar == 10) {
				LoadLevel.levelIndex = 3; 
				Application.LoadLevel(1);}
			if (currentSelectedCar == 11) 
			{
				LoadLevel.levelIndex = 4; 
				Application.LoadLevel(1);
			}

		
		}
		
		

		if (GUI.Button (new Rect (w/10, h*1.7f, w/5, h/6),backGuiTexture )) {
			
			OpenOrCloseMenu(MenuObjectBack);
			
			
			
		}



	}


	public void WriteToFileCars (string nameOfCar){
		// The true argument appends, so earlier names are kept.
		StreamWriter writer = new StreamWriter(Application.persistentDataPath +"/levels.txt",true);
		writer.WriteLine(nameOfCar); 
		writer.Close();
	}
	
	public void OpenOrCloseMenu (MenuWindow MenuObj){

		// A null menu skips the toggle, but the preview and enabledTrigger's menu are still turned
		// off.
		if(MenuObj){
			MenuObj.enabled = !MenuObj.enabled;
		}
		isControlsShown = false;
		enabledTrigger.menu.enabled = false;
		
		
		
		
	}

	public void Main (){
	}
}
