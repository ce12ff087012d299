/*
 * Turns on-screen touch buttons, an optional touch steering wheel or accelerometer tilt into
 * steer, motor, brake and handbrake inputs on the selected car. Start looks up the car's lights
 * and wheel colliders by child name and hides buttons that do not fit the car index or control
 * mode. Each LateUpdate then handles the Android back key, camera, door and suspension toggles,
 * and every active touch. Steer and throttle are ramped across frames in ster and acce. An ended
 * touch resets the inputs and time scale.
 */
using UnityEngine;
using System;
using System.IO;

[Serializable]
public class CarControlRemote : MonoBehaviour
{
	// Public member data
	public CarMain mainCar;
	private CarControl car;
	public GUITexture leftGuiTexture;
	public GUITexture upFrontTexture;
	public GUITexture downFrontTexture;
	
	public GUITexture rightGuiTexture;
	public GUITexture accelerateGuiTexture;
	public GUITexture backGuiTexture;
	public GUITexture refreshCarTexture;
	public GUITexture slowTimeCarTexture;
	[NonSerialized]
	public static bool isGameFinished = false;
	public GUISkin guiSkinew;
	public GUITexture handBreakeGuiTexture;
	public GUITexture cameraSwithGuiTexture;
	public GUITexture openDoorsTexture;
	[NonSerialized]
	public static bool isGameLost;
	private int width;
	private int height;
	[NonSerialized]
	public static int sizeGlobalFont;
	private bool notOnScreenControls = false;
	private bool isNotMainCameraOnFocus = false;
	private Camera depth2Camera;
	private Camera depth3Camera;
	
	[NonSerialized]
	public static float totalScore = 0;
	public	GameObject touchElement;
	private Camera[] cameras;
	private Transform pointLights;
	private Transform nitro;
	/// <summary>
	/// Ramped steer and throttle values kept between frames; each held frame moves them by 0.04,
	/// and they are capped to the range -1 to 1 before being written to the car.
	/// </summary>
	private float ster = 0, acce = 0;
	private bool  isTouchWheelSelected = false;
	private Light light1, light2;
	private MonoBehaviour monoKFG;
	
	/// <summary>
	/// Found by child name in Start; the front pair follows upSusspension and the rear pair follows
	/// downSusspension. A wheel whose name does not match leaves its field null.
	/// </summary>
	private WheelCollider FR, FL, RR, RL;
	private bool upSusspension,downSusspension;
	
	
	public CarControlRemote(){
		// Init value
		width = Screen.width / 2 -100 ;
		height = Screen.height / 2 - 40;
		
	}
	
	/// <summary>
	/// Method called when object is associated in a scene
	/// </summary>
    public void  Start (){
		// Disabled whenever a control texture is touched and enabled again when a touch ends, so
		// it is not active while a button is held.
		monoKFG = touchElement.GetComponent("KGFTouch") as MonoBehaviour;
		
	isTouchWheelSelected =  LoadLevel.isTouchSteerEnabled ;
   	       car = mainCar.getSelectedCar();
if(car.transform.name.Contains("XX"))
			openDoorsTexture.active = false;
			
				// Only the presence of the file selects tilt steering; its contents are not read.
				if(File.Exists(Application.persistentDataPath+"/useAccelerometer.txt"))
					notOnScreenControls = true;
					
       sizeGlobalFont = Screen.height/30;
       	if(isTouchWheelSelected){
		leftGuiTexture.active = false;
	rightGuiTexture.active = false;
	}
	// In tilt mode without the wheel, the arrows are hidden and the back button is moved left by
	// Screen.width/1.6 pixels, for example x = -800 on a 1280-wide screen.
	if((!isTouchWheelSelected)&&(notOnScreenControls)){
		Rect backInset = backGuiTexture.pixelInset;
		backInset.x = -Screen.width/1.6f;
		backGuiTexture.pixelInset = backInset;
	leftGuiTexture.active = false;
	rightGuiTexture.active = false;
	}
	
		// Only the first child whose name contains "Point" is used, because of the break; its one
		// or two lights start dark.
		for(int b=0;b<car.transform.childCount;b++){
		Transform child = car.transform.GetChild(b);
		if(child.transform.name.Contains("Point")){
			pointLights = child;
			if(pointLights.transform.childCount>1){
				light1 =pointLights.transform.GetChild(0).GetComponent(typeof(Light)) as Light;
				light1.intensity = 0;
				light2 = pointLights.transform.GetChild(1).GetComponent(typeof(Light)) as Light;
				light2.intensity = 0;
			}else{
				light1 = pointLights.transform.GetChild(0).GetComponent(typeof(Light)) as Light;
				light1.intensity = 0;
			}
				 break;
		}
		
	 }
	 
	for(int b=0;b<car.transform.childCount;b++){
		Transform child = car.transform.GetChild(b);
		if(child.transform.name.Contains("WheelsColider")){
			for(int g=0;g<child.transform.childCount;g++){
		 		 Transform child1 = child.transform.GetChild(g);
		 		 if(child1.transform.name.Contains("FR"))
		 		   FR = child1.GetComponent(typeof(WheelCollider)) as WheelCollider;
		 		 if(child1.transform.name.Contains("FL"))
		 		   FL = child1.GetComponent(typeof(WheelCollider)) as WheelCollider;
		 		 if(child1.transform.name.Contains("RR"))
		 		   RR = child1.GetComponent(typeof(WheelCollider)) as WheelCollider;
		 		 // A child named with either "RL" or "LR" is taken as the rear-left wheel.
		 		 if((child1.transform.name.Contains("RL"))||child1.transform.name.Contains("LR"))
		 		   RL = child1.GetComponent(typeof(WheelCollider)) as WheelCollider;
		 	 }
		}
	 }
	 
	   // Cars 0 and 1 keep both the camera and door buttons, cars 4 to 7 keep only the camera
	   // button, and every other index loses both.
	   if(CarMain.selectedCar != 0 && CarMain.selectedCar != 1 && CarMain.selectedCar != 5 && CarMain.selectedCar != 6 && CarMain.selectedCar != 4 && CarMain.selectedCar != 7)
			{
				cameraSwithGuiTexture.active = false;
				openDoorsTexture.active = false;
			}
			
			if(CarMain.selectedCar ==5 || CarMain.selectedCar ==6 || CarMain.selectedCar ==4 || CarMain.selectedCar ==7)
				openDoorsTexture.active = false;
		
	}
		 
		 
	  /// <summary>
	/// Method called after all Update methods are finished. It's called before OnPostRender.
	/// </summary>
	public void LateUpdate(){
		 if(Application.platform == RuntimePlatform.Android){
		 	if(Input.GetKey(KeyCode.Escape))
		   {
		   // The statics survive scene loads, so they are reset before scene 1 is loaded.
		   Time.timeScale = 1;
		   isGameFinished = false;
		   LoadLevel.levelIndex = 0;
		   Application.LoadLevel(1);
		   CarControlRemote.isGameLost = false;}
		 }
		// The camera switch toggles between the depth-2 and depth-3 cameras. The camera list is
		// collected once, on a frame without such a tap, and the depth-2 camera starts disabled so
		// that the depth-3 view shows first.
		if((Input.GetMouseButtonUp(0))&&(cameraSwithGuiTexture.active)&&(cameraSwithGuiTexture.HitTest(Input.mousePosition)))
 	{
 	if(depth2Camera.active){
 		depth2Camera.gameObject.SetActive(false);
 		depth3Camera.gameObject.SetActive(true);
 	}
 	else {
 		depth3Camera.gameObject.SetActive(false);
 		depth2Camera.gameObject.SetActive(true);
 	}
 	}else if(cameras == null){
		cameras = Camera.allCameras;
		
		 for(var a=0;a<cameras.Length;a++){
		 	if(cameras[a].depth == 2){
		 	 depth2Camera = cameras[a];
		 	 depth2Camera.gameObject.SetActive(false);
		 	}
		 	
		 	 if(cameras[a].depth == 3){
		 	  depth3Camera = cameras[a];
		 	 }
		 }
	}
		// The door and suspension buttons act on mouse release, so one tap flips the toggle once,
		// while touch buttons act on every frame a touch is held.
		if(Input.GetMouseButtonUp(0)&&openDoorsTexture)
 	{
 		if(openDoorsTexture.HitTest(Input.mousePosition))
 	   {
 	   CloseDoo.open=!CloseDoo.open;
 	   }
 	}
 	
 		if(Input.GetMouseButtonUp(0)&&upFrontTexture)
 	{
 	
 		if(upFrontTexture.HitTest(Input.mousePosition))
 	   {
 	   upSusspension=!upSusspension;
 	   
 	   }
 	}
 	
 		if(Input.GetMouseButtonUp(0)&&downFrontTexture)
 	{
 	
 		if(downFrontTexture.HitTest(Input.mousePosition))
 	   {
 	   downSusspension=!downSusspension;
 	   }
 	}
 	
 	// Raised: while FR is below 0.4, each frame lerps toward the current value + 0.2 by deltaTime
 	// + 0.05; at deltaTime 0.02 that adds 0.014. Lowered: the lerp toward 0.12 stops once FR
 	// reaches 0.13 or less. FL follows FR without its own check.
 	if(upSusspension){
 		if(FR.suspensionDistance<0.4f){
 		      		FR.suspensionDistance=Mathf.Lerp(FR.suspensionDistance,FR.suspensionDistance+0.2f,Time.deltaTime+0.05f);
 		      		FL.suspensionDistance=Mathf.Lerp(FL.suspensionDistance,FL.suspensionDistance+0.2f,Time.deltaTime+0.05f);
 		      		}
 	}else{
 		if(FR.suspensionDistance>0.13f){
 		      		FR.suspensionDistance=Mathf.Lerp(FR.suspensionDistance,0.12f,Time.deltaTime+0.05f);
 		      		FL.suspensionDistance=Mathf.Lerp(FL.suspensionDistance,0.12f,Time.deltaTime+0.05f);
 		}
 	}
 	
 		// The rear pair behaves in the same way, gated on RL.
 		if(downSusspension){
 		if(RL.suspensionDistance<0.4f){
 		      		RL.suspensionDistance=Mathf.Lerp(RL.suspensionDistance,RL.suspensionDistance+0.2f,Time.deltaTime+0.05f);
 		      		RR.suspensionDistance=Mathf.Lerp(RR.suspensionDistance,RR.suspensionDistance+0.2f,Time.deltaTime+0.05f);
 		      		}
 	}else{
 	if(RL.suspensionDistance>0.13f){
 		      		RL.suspensionDistance=Mathf.Lerp(RL.suspensionDistance,0.12f,Time.deltaTime+0.05f);
 		      		RR.suspensionDistance=Mathf.Lerp(RR.suspensionDistance,0.12f,Time.deltaTime+0.05f);
 		}
 	}
	 	
		if(isTouchWheelSelected){
		 // The wheel angle is negated and scaled; for example, an angle of 100 gives a steer of
		 // -0.209.
		 ster=-(TouchSteer.wheelAngle*0.00209f);
		 car.steerInput = ster;
	}
	 if(notOnScreenControls&&(!isTouchWheelSelected))
	 car.steerInput = Input.acceleration.x;
	 
	 	for(var k=0;k<Input.touchCount;k++)
	{
		// Touches still in progress drive the buttons; an ended or cancelled touch falls to the
		// reset branch below.
		if(Input.GetTouch(k).phase != TouchPhase.Ended && Input.GetTouch(k).phase != TouchPhase.Canceled)
		{
		if(accelerateGuiTexture.HitTest(Input.GetTouch(k).position)){
			monoKFG.enabled = false;
			if(car)
			{
	// Starting from 0, the throttle reaches 1 after 25 held frames; the ternary keeps float
	// overshoot within 1.
	if(acce<1)
	acce += 0.04f;
	   car.readUserInput = true;
	car.motorInput = acce <= 1 ? acce : 1;
		}
	}
	
	if(!notOnScreenControls){
	if(leftGuiTexture.HitTest(Input.GetTouch(k).position))
	{
		monoKFG.enabled = false;
		// With the touch wheel selected, ster is not stepped here; the steer value set from the
		// wheel is written again instead.
		if(!isTouchWheelSelected)
		if(ster >-1)
		ster -= 0.04f;
	   car.readUserInput = true;
		car.steerInput = ster >= -1 ? ster : -1;
	}
	}
	
	if(!notOnScreenControls){
	if(rightGuiTexture.HitTest(Input.GetTouch(k).position)){
		monoKFG.enabled = false;
		if(!isTouchWheelSelected)
		if(ster <1)
		ster += 0.04f;
	   car.readUserInput = true;
	car.steerInput = ster <= 1 ? ster : 1;
	}
	}
	
	if(backGuiTexture.HitTest(Input.GetTouch(k).position)){
		monoKFG.enabled = false;
		// light2 exists only when the point-light child had two lights; otherwise light1 alone
		// shows braking.
		if((light1)&&(light2)){
		 light1.intensity = 8;
		 light2.intensity = 8;
		}
		else
		 light1.intensity = 8;
		
		
		 car.readUserInput = true;
		// The back button ramps the motor toward -1 and clears the handbrake.
		if(acce>-1)
		acce -= 0.04f;
		car.handbrakeInput =0;
		car.motorInput = acce >= -1 ? acce : -1;
		}     
		if(handBreakeGuiTexture.HitTest(Input.GetTouch(k).position)){
		monoKFG.enabled = false;
		if((light1)&&(light2)){
		 light1.intensity = 8;
		 light2.intensity = 8;
		}
		else
		 light1.intensity = 8;
		
		 car.readUserInput = true;
		car.handbrakeInput =1;
		}
		// The slow-time and refresh textures are optional and are checked before the hit test.
		if(slowTimeCarTexture)
		if(slowTimeCarTexture.HitTest(Input.GetTouch(k).position)){
		monoKFG.enabled = false;
		 Time.timeScale = 0.3f;
		}
		
		if(refreshCarTexture)
		if(refreshCarTexture.HitTest(Input.GetTouch(k).position)){
		monoKFG.enabled = false;
		 // Adding the negated velocities as VelocityChange cancels the motion, and both velocities
		 // are then set to zero. Roll and pitch are cleared but yaw is kept.
		 car.rigidbody.AddForce(-car.rigidbody.velocity, ForceMode.VelocityChange);
       
	   car.rigidbody.AddTorque(-car.rigidbody.angularVelocity, ForceMode.VelocityChange);
	  
       car.rigidbody.velocity =Vector3.zero;
	   car.rigidbody.angularVelocity =Vector3.zero;
	 	
	 	car.transform.localEulerAngles =new Vector3(0,car.transform.localEulerAngles.y,0);
		
		 		
		// A car below height 5 is lifted by 1.6 after being righted.
		if(car.transform.position.y <5)
		  		 car.transform.position =car.transform.position + new Vector3(0,1.6f,0);
	 		 
			CarDamage carDamage = car.GetComponent(typeof(CarDamage)) as CarDamage;
				
	    if(carDamage)
			carDamage.DoBounce(); 	
		}
		}else
		{
		// When a touch ends, the helper is re-enabled, the lights go dark, and motor, brake and
		// handbrake reset with gear 1. Steering resets only when the touch was off both the
		// accelerate and back buttons and the wheel is unused, so lifting the gas finger keeps the
		// current steer.
		monoKFG.enabled = true;
		if((light1)&&(light2)){
		light1.intensity = 0;
		light2.intensity = 0;
		 
		}else
	 light1.intensity = 0;
	 
	  car.readUserInput = true;
	  if((!accelerateGuiTexture.HitTest(Input.GetTouch(k).position)))
	if ((!backGuiTexture.HitTest(Input.GetTouch(k).position))&&(!isTouchWheelSelected))
		{car.steerInput = 0;
		ster=0;}
	car.motorInput = 0;
	acce =0;
    car.brakeInput = 0;
	car.handbrakeInput = 0;
	car.gearInput = 1;
	   // Time scale is restored here, so slow time lasts only while its button is held.
	   Time.timeScale = 1;
		}
	}			
	}
	
}
