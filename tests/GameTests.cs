// One test per feature of the game, through its own code as example/Scenes.cs joins it on the engine
// stand-in's player loop.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test runs against static engine state (Screen, Time, Input, Application and Player's
/// object lists). The assembly attribute turns off parallel runs so that two tests never share that
/// state at once.
/// </summary>
public class GameTests
{
	/// <summary>
	/// xUnit builds a fresh instance for each test, so this runs before every test. It resets each
	/// static a test may change, because statics keep their values across tests in one process. A
	/// new temp directory per test keeps useAccelerometer.txt and levels.txt from leaking between
	/// tests.
	/// </summary>
	public GameTests()
	{
		Screen.width = 800;
		Screen.height = 480;
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		Application.platform = RuntimePlatform.LinuxPlayer;
		Application.quitRequested = false;
		Time.timeScale = 1;
		Input.keys.Clear();
		Input.touches.Clear();
		LoadLevel.isTouchSteerEnabled = false;
		CloseDoo.open = false;
		Lights.isOn = true;
		TouchSteer.wheelAngle = 0;
		Scenes.Register();
	}

	/// <summary>
	/// The car index is set before Player.Load(2) because Load runs scenes[2] synchronously. The
	/// returned CarControl is picked from CarMain.cars by that same index after one frame has run.
	/// </summary>
	static CarControl Race(int car)
	{
		CarMain.selectedCar = car;
		Player.Load(2);
		Scenes.Frames(1);
		return Scenes.Find<CarMain>().cars[car];
	}

	/// <summary>
	/// After a Release, the test at the end of TouchButtonsDriveTheSelectedCar expects motor, steer
	/// and handbrake back at 0 and gear at 1.
	/// </summary>
	static void Release() => Scenes.Touch(700, 250, TouchPhase.Ended);
	static Light[] BrakeLights(CarControl car) => car.GetComponentsInChildren<Light>();
	static bool Active(string name) => Scenes.Find(name).active;
	/// <summary>
	/// This takes the first match, so it throws if the car has no child component of type T.
	/// </summary>
	static T Child<T>(CarControl car) where T : Component => car.GetComponentsInChildren<T>()[0];

	/// <summary>
	/// Motor input ramps over a hold rather than jumping: 0.2 after the first hold, then 1, which
	/// gives 400 torque on the rear wheels. Full left steer (-1) gives the front wheels -30
	/// degrees.
	/// </summary>
	[Fact]
	public void TouchButtonsDriveTheSelectedCar()
	{
		var car = Race(0);
		Assert.False(Active("Car1"));
		Scenes.Touch(740, 40, TouchPhase.Stationary, 5);
		Assert.Equal(0.2f, car.motorInput, 4);
		Scenes.Touch(740, 40, TouchPhase.Stationary, 25);
		Assert.Equal(1, car.motorInput);
		Assert.Equal(400, car.RearLeft.motorTorque, 2);
		Scenes.Touch(40, 40, TouchPhase.Stationary, 30);
		Assert.Equal(-1, car.steerInput);
		Assert.Equal(-30, car.FrontRight.steerAngle, 2);
		Release();
		Scenes.Touch(140, 40, TouchPhase.Stationary, 30);
		Assert.Equal(1, car.steerInput);
		Scenes.Touch(540, 40, TouchPhase.Stationary);
		Assert.Equal(1, car.handbrakeInput);
		// The touch at (640,40) reverses to -1 and clears the handbrake, and every Light under the
		// car goes to intensity 8.
		Scenes.Touch(640, 40, TouchPhase.Stationary, 60);
		Assert.Equal(-1, car.motorInput);
		Assert.Equal(0, car.handbrakeInput);
		Assert.All(BrakeLights(car), l => Assert.Equal(8, l.intensity));
		Release();
		Assert.Equal((0f, 0f, 0f, 1), (car.motorInput, car.steerInput, car.handbrakeInput, car.gearInput));
		Assert.All(BrakeLights(car), l => Assert.Equal(0, l.intensity));
		// Torque keeps its last value until the next frame runs, even though the inputs are
		// already zero after the release.
		Scenes.Frames(1);
		Assert.Equal(0, car.RearLeft.motorTorque);
	}

	/// <summary>
	/// Tilt steering is switched on by the file merely existing under persistentDataPath. An x
	/// acceleration of 0.3 becomes steerInput 0.3, and the Left/Right buttons are hidden.
	/// Acceleration is static, so it is reset at the end.
	/// </summary>
	[Fact]
	public void TiltSteersWhenTheFileIsThere()
	{
		File.WriteAllText(Application.persistentDataPath + "/useAccelerometer.txt", "");
		Input.acceleration = new Vector3(0.3f, 0, 0);
		var car = Race(0);
		Assert.Equal(0.3f, car.steerInput);
		Assert.False(Active("Left") || Active("Right"));
		Assert.Equal(-500, Scenes.Find("Back").GetComponent<GUITexture>().pixelInset.x);
		Input.acceleration = Vector3.zero;
	}

	/// <summary>
	/// Dragging from (490,250) to (400,150) turns the wheel to -90 degrees, and steerInput =
	/// -wheelAngle * 0.00209 = 0.1881. After release the wheel eases toward zero, reaching between
	/// -30 and -1 after 5 frames.
	/// </summary>
	[Fact]
	public void SteeringWheelTurnsTheCar()
	{
		LoadLevel.isTouchSteerEnabled = true;
		var car = Race(0);
		Assert.False(Active("Left") || Active("Right"));
		Scenes.Touch(490, 250, TouchPhase.Began);
		Scenes.Touch(400, 150, TouchPhase.Moved);
		Assert.Equal(-90, TouchSteer.wheelAngle, 2);
		Assert.Equal(90 * 0.00209f, car.steerInput, 4);
		Scenes.Touch(400, 150, TouchPhase.Ended);
		Scenes.Frames(5);
		Assert.InRange(TouchSteer.wheelAngle, -30, -1);
		Assert.Equal(-TouchSteer.wheelAngle * 0.00209f, car.steerInput, 4);
	}

	/// <summary>
	/// Player.Frame multiplies deltaTime by Time.timeScale, so while the touch holds the scale at
	/// 0.3, frames advance at 0.3 speed.
	/// </summary>
	[Fact]
	public void SlowMotionLastsWhileHeld()
	{
		Race(0);
		Scenes.Touch(140, 430, TouchPhase.Stationary);
		Assert.Equal(0.3f, Time.timeScale);
		Scenes.Touch(140, 430, TouchPhase.Ended);
		Assert.Equal(1, Time.timeScale);
	}

	/// <summary>
	/// A ground hit at 20 along z dents the body mesh. The touch at (40,430) clears both velocities
	/// and stands the car upright while keeping its 30 degree heading. It puts the car at height
	/// 1.6 and restores the original vertices. Assert.Equal/NotEqual compare the vertex arrays
	/// element by element.
	/// </summary>
	[Fact]
	public void RefreshSetsTheCarBackAndRepairsIt()
	{
		var car = Race(0);
		var body = Child<MeshFilter>(car).mesh;
		var whole = body.vertices;
		car.gameObject.SendMessage("OnCollisionEnter", new Collision {
			transform = Scenes.Find("Ground").transform, relativeVelocity = new Vector3(0, 0, 20),
			contacts = new[] { new ContactPoint { point = new Vector3(1, 1.5f, 2) } } });
		Assert.NotEqual(whole, body.vertices);
		car.transform.localEulerAngles = new Vector3(10, 30, 120);
		car.rigidbody.velocity = new Vector3(3, 0, 4);
		car.rigidbody.angularVelocity = new Vector3(1, 2, 0);
		Scenes.Touch(40, 430, TouchPhase.Stationary);
		Assert.Equal((Vector3.zero, Vector3.zero), (car.rigidbody.velocity, car.rigidbody.angularVelocity));
		Assert.InRange((car.transform.up - Vector3.up).magnitude, 0, 1e-4f);
		Assert.Equal(30, car.transform.localEulerAngles.y, 3);
		Assert.Equal(1.6f, car.transform.position.y, 4);
		Assert.Equal(whole, body.vertices);
		// This checks that a frame alone does not pull the car back to 1.6; only the touch does.
		car.transform.position = new Vector3(0, 6, 0);
		Scenes.Frames(1);
		Assert.Equal(6, car.transform.position.y, 4);
	}

	/// <summary>
	/// Each click at (240,430) moves the view forward one camera: Camera2, then Camera3. Car 2
	/// hides both the camera and door buttons.
	/// </summary>
	[Fact]
	public void CameraButtonSwapsTheCameras()
	{
		Race(0);
		Assert.False(Active("Camera2"));
		Scenes.Click(240, 430);
		Assert.True(Active("Camera2") && !Active("Camera3"));
		Scenes.Click(240, 430);
		Assert.True(!Active("Camera2") && Active("Camera3"));
		Race(2);
		Assert.False(Active("CameraSwitch") || Active("OpenDoors"));
	}

	/// <summary>
	/// The door swings about x while good_car_y is false, reaching 80 to 90 degrees in 40 frames;
	/// setting the flag makes it turn about y instead. A hit from an object named "Cube" marks it
	/// entered and closes it, and the "f" key reopens it. Car 4 keeps the camera button but hides
	/// the doors button.
	/// </summary>
	[Fact]
	public void DoorsOpenAndClose()
	{
		var car = Race(0);
		var door = Child<CloseDoo>(car);
		Scenes.Click(340, 430);
		Assert.True(CloseDoo.open);
		Scenes.Frames(40);
		Assert.InRange(door.transform.localEulerAngles.x, 80, 90);
		door.good_car_y = true;
		Scenes.Frames(80);
		Assert.InRange(door.transform.localEulerAngles.y, 89, 90);
		door.gameObject.SendMessage("OnCollisionEnter", new Collision { transform = new GameObject("Cube").transform });
		Assert.True(door.enter && !CloseDoo.open);
		Input.keysDown.Add("f");
		Scenes.Frames(1);
		Assert.True(CloseDoo.open);
		Race(4);
		Assert.True(Active("CameraSwitch") && !Active("OpenDoors"));
	}

	/// <summary>
	/// The click at (740,430) raises only the front suspension from 0.12 to about 0.4 within 20
	/// frames, and (640,430) does the same for the rear. A second front click eases it back to
	/// about 0.12 within 40 frames.
	/// </summary>
	[Fact]
	public void SuspensionRisesAndEasesBack()
	{
		var car = Race(0);
		Scenes.Click(740, 430);
		Scenes.Frames(20);
		Assert.InRange(car.FrontLeft.suspensionDistance, 0.4f, 0.43f);
		Assert.Equal(0.12f, car.RearLeft.suspensionDistance);
		Scenes.Click(640, 430);
		Scenes.Frames(20);
		Assert.InRange(car.RearRight.suspensionDistance, 0.4f, 0.43f);
		Scenes.Click(740, 430);
		Scenes.Frames(40);
		Assert.InRange(car.FrontRight.suspensionDistance, 0.12f, 0.13f);
	}

	/// <summary>
	/// Player.Frame loads pendingLevel at the end of the same frame, so one escape frame already
	/// leaves loadedLevel at 1 with both race flags cleared. The next frame moves on to 0 without
	/// input. Keys are cleared in between so escape is not seen twice. Escape at level 0 requests
	/// quit.
	/// </summary>
	[Fact]
	public void BackKeyOnAndroidLeavesTheRaceThenQuits()
	{
		Application.platform = RuntimePlatform.Android;
		Race(0);
		CarControlRemote.isGameFinished = CarControlRemote.isGameLost = true;
		Input.keys.Add("escape");
		Scenes.Frames(1);
		Input.keys.Clear();
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(CarControlRemote.isGameFinished || CarControlRemote.isGameLost);
		Scenes.Frames(1);
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(Application.quitRequested);
		Input.keys.Add("escape");
		Scenes.Frames(1);
		Assert.True(Application.quitRequested);
	}

	/// <summary>
	/// The shown car turns 1 degree per frame. The left arrow at (40,240) steps from Car0 to Car1,
	/// and the right arrow at (760,240) steps down, wrapping from Car0 to Car11. Each
	/// WriteToFileCars call adds one line to levels.txt. Starting goes through level 1 to level 2
	/// with the selection kept as 9.
	/// </summary>
	[Fact]
	public void GarageShowsTheCarsAndStartsTheRace()
	{
		Player.Load(0);
		Scenes.Frames(1);
		Scenes.Find("Garage").SendMessage("OnMouseUp");
		Scenes.Frames(2);
		Assert.Equal("Car0(Clone)", selectCar.currentObject.name);
		float heading = selectCar.currentObject.transform.localEulerAngles.y;
		Scenes.Frames(1);
		Assert.Equal(heading + 1, selectCar.currentObject.transform.localEulerAngles.y, 3);
		Scenes.Click(40, 240);
		Scenes.Frames(4);
		Assert.Equal(("Car1(Clone)", 0.191f), (selectCar.currentObject.name, (float)System.Math.Round(selectCar.currentObject.transform.position.y, 3)));
		foreach (int car in new[] { 0, 11, 10, 9 })
		{
			Scenes.Click(760, 240);
			Assert.Equal("Car" + car + "(Clone)", selectCar.currentObject.name);
		}
		Scenes.Frames(3);
		Assert.Equal(0.741f, selectCar.currentObject.transform.position.y, 3);
		var select = Scenes.Find<selectCar>();
		select.WriteToFileCars("Car1");
		select.WriteToFileCars("Car9");
		Assert.Equal(new[] { "Car1", "Car9" }, File.ReadAllLines(Application.persistentDataPath + "/levels.txt"));
		Scenes.Click(80, 52);
		Scenes.Frames(1);
		Assert.True(Scenes.Find<selectCar>().MenuObjectBack.enabled);
		// The conversion of a destroyed GameObject to bool is false, so this asserts the previewed
		// car was removed by the back click.
		Assert.False(selectCar.currentObject);
		Scenes.Find("Garage").SendMessage("OnMouseUp");
		Scenes.Frames(1);
		Scenes.Click(720, 52);
		Assert.Equal(1, Application.loadedLevel);
		Scenes.Frames(1);
		Assert.Equal((2, 9), (Application.loadedLevel, CarMain.selectedCar));
		Player.Load(0);
		Scenes.Find("Garage").SendMessage("OnMouseUp");
		Scenes.Frames(1);
		Scenes.Click(760, 240);
		Scenes.Click(720, 52);
		Scenes.Frames(1);
		Assert.Equal(4, Application.loadedLevel);
	}

	/// <summary>
	/// Only the player entering the trigger starts the AI. The first AI car is placed at (50,0,100)
	/// and stopped, and the second appears a few frames later. A repeat entry does not move the car
	/// again. Once areStarted is set, AI drive at motor 0.6 and steer toward the track, nearly full
	/// right at z 147. Leaving the trigger deactivates all AI.
	/// </summary>
	[Fact]
	public void AICarsStartOneByOneAndStop()
	{
		var player = Race(0);
		var trigger = Scenes.Find<startCars>();
		var ai = trigger.gameObects;
		ai[0].transform.position = new Vector3(0, 0, 300);
		ai[0].GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 9);
		trigger.gameObject.SendMessage("OnTriggerStay", ai[1].GetComponent<BoxCollider>());
		Scenes.Frames(3);
		Assert.False(ai[0].active || ai[1].active);
		trigger.gameObject.SendMessage("OnTriggerStay", player.GetComponent<BoxCollider>());
		Assert.True(ai[0].active && !ai[1].active);
		Assert.Equal((new Vector3(50, 0, 100), Vector3.zero), (ai[0].transform.position, ai[0].GetComponent<Rigidbody>().velocity));
		Scenes.Frames(3);
		Assert.True(ai[1].active && !trigger.areStarted);
		ai[0].transform.position = new Vector3(50, 0, 120);
		trigger.gameObject.SendMessage("OnTriggerStay", player.GetComponent<BoxCollider>());
		Assert.Equal(new Vector3(50, 0, 120), ai[0].transform.position);
		Scenes.Frames(3);
		Assert.True(trigger.areStarted);
		var driver = ai[0].GetComponent<CarControl>();
		Assert.Equal((0f, 0.6f), (driver.steerInput, driver.motorInput));
		ai[0].transform.position = new Vector3(50, 0, 147);
		Scenes.Frames(1);
		Assert.InRange(driver.steerInput, 0.9f, 1);
		trigger.gameObject.SendMessage("OnTriggerExit", player.GetComponent<BoxCollider>());
		Scenes.Frames(6);
		Assert.False(ai[0].active || ai[1].active || trigger.areStarted);
		trigger.gameObject.SendMessage("OnTriggerStay", player.GetComponent<BoxCollider>());
		Scenes.Frames(1);
		Assert.Equal(0, driver.steerInput);
	}

	[Fact]
	public void LevelUnlocksAreSavedAndDeleted()
	{
		// Reloading level 0 rebuilds the menu, so the lock flags read back are those restored from
		// storage, not the in-memory ones.
		bool[] Locks()
		{
			Player.Load(0);
			Scenes.Frames(1);
			return Scenes.Find("LevelMenu").GetComponent<MenuWindow>().Elements.Select(e => e.isLocked).ToArray();
		}
		Assert.Equal(new[] { true, true, true }, Locks());
		var levels = Scenes.Find<LevelComplete>();
		// Completing level 0 unlocks the element at index 1, and the "p" key later locks all three
		// again.
		levels.CompleteLevel(0);
		Assert.Equal(new[] { true, false, true }, levels.levelWindow.Elements.Select(e => e.isLocked));
		levels.UnlockLevel(2);
		Assert.Equal(new[] { true, false, false }, Locks());
		Input.keys.Add("p");
		Scenes.Frames(1);
		Input.keys.Clear();
		Assert.Equal(new[] { true, true, true }, Locks());
	}

	/// <summary>
	/// At distance 10 from the origin, (6,8) moves 1% closer each frame; at 11 it stays put.
	/// Vectors are compared by ToString to allow float rounding.
	/// </summary>
	[Fact]
	public void ChaserFollowsWithinRange()
	{
		Race(0);
		var police = Scenes.Find("Police").transform;
		police.position = new Vector3(6, 0, 8);
		Scenes.Frames(1);
		Assert.Equal(new Vector3(6 * 0.99f, 0, 8 * 0.99f).ToString(), police.position.ToString());
		police.position = new Vector3(0, 0, 11);
		Scenes.Frames(1);
		Assert.Equal(new Vector3(0, 0, 11), police.position);
	}

	/// <summary>
	/// Time.time accumulates scaled deltaTime in Player.Frame. The range follows sin(time*4)*3
	/// clamped to 0..3, and Lights.isOn false zeroes both range and intensity.
	/// </summary>
	[Fact]
	public void FlashingLightFollowsTheSineWave()
	{
		Race(0);
		var light = Scenes.Find("PoliceLight").GetComponent<Light>();
		for (int i = 0; i < 40; i++)
		{
			Scenes.Frames(1);
			Assert.Equal(System.Math.Clamp(System.MathF.Sin(Time.time * 4) * 3, 0, 3), light.range, 4);
			Assert.Equal(8, light.intensity);
		}
		Lights.isOn = false;
		Scenes.Frames(1);
		Assert.Equal((0f, 0f), (light.range, light.intensity));
	}

	/// <summary>
	/// The pickup turns 4.5 degrees per frame while visible, so 10 frames add 45 and 2 frames add
	/// 9; frames in between add nothing.
	/// </summary>
	[Fact]
	public void PickupTurnsOnlyWhileVisible()
	{
		Race(0);
		var pickup = Scenes.Find("Pickup");
		float start = pickup.transform.localEulerAngles.y;
		Scenes.Frames(10);
		Assert.Equal(start + 45, pickup.transform.localEulerAngles.y, 3);
		pickup.SendMessage("OnBecameInvisible");
		Scenes.Frames(10);
		Assert.Equal(start + 45, pickup.transform.localEulerAngles.y, 3);
		pickup.SendMessage("OnBecameVisible");
		Scenes.Frames(2);
		Assert.Equal(start + 54, pickup.transform.localEulerAngles.y, 3);
	}

	/// <summary>
	/// Lifting the car by 1 raises the wheel from 0.35 to 1.28, not 1.35. The 30 degree x roll from
	/// the frame at rpm 100 stays once rpm is 0, beside the 20 degree steer. itsTank zeroes the
	/// steer angle and points the wheel straight ahead.
	/// </summary>
	[Fact]
	public void WheelsFollowTheirColliders()
	{
		var car = Race(0);
		var wheel = Scenes.Find("WheelFR").GetComponent<WheelAlignment_Script>();
		Assert.Equal(new Vector3(0.8f, 0.35f, 1.3f).ToString(), wheel.transform.position.ToString());
		car.transform.position = new Vector3(0, 1, 0);
		car.FrontRight.rpm = 100;
		Scenes.Frames(1);
		Assert.Equal(new Vector3(0.8f, 1.28f, 1.3f).ToString(), wheel.transform.position.ToString());
		car.FrontRight.rpm = 0;
		car.FrontRight.steerAngle = 20;
		Scenes.Frames(1);
		Assert.Equal(new Vector3(30, 20, 0).ToString(), wheel.transform.localEulerAngles.ToString());
		wheel.itsTank = true;
		Scenes.Frames(1);
		Assert.Equal(0, car.FrontRight.steerAngle);
		Assert.Equal(0, wheel.transform.forward.x, 4);
	}
}
