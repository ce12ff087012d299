// The host's part: builds the game's scenes in code, as the engine would load them, registers them
// with the stand-in's player loop, and feeds input as a player would.
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Every Frames step passes this to Player.Frame, so 20 steps make one simulated second.
	/// </summary>
	public const float FrameSeconds = 0.05f;

	/// <summary>
	/// Scene indices are 0 Garage, 1 Loading, and 2 to 4 the same Race builder, so the three race
	/// levels are identical.
	/// </summary>
	public static void Register() => Player.scenes = new System.Action[] { Garage, Loading, Race, Race, Race };

	/// <summary>
	/// Names such as Left and Right repeat across scenes, so the earliest match in Player.objects
	/// wins. First throws when nothing matches.
	/// </summary>
	public static GameObject Find(string name) => Player.objects.First(o => o.name == name);
	/// <summary>
	/// Object's bool conversion passes over objects without a T and over destroyed components.
	/// First throws when none is left.
	/// </summary>
	public static T Find<T>() where T : Component => Player.objects.Select(o => o.GetComponent<T>()).First(c => c);

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Player.Frame(FrameSeconds);
	}

	/// <summary>A mouse click released at the screen point, then one frame.</summary>
	public static void Click(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		// 0 makes GetMouseButtonUp(0) true for the frame. GUI.Button then tests Screen.height
		// minus y against its rect, since GUI y counts from the top.
		Input.mouseButtonUp = 0;
		Frames(1);
	}

	/// <summary>One touch at the screen point for the given frames.</summary>
	public static void Touch(float x, float y, TouchPhase phase, int frames = 1)
	{
		// Clearing first leaves exactly one touch, with fingerId at its default 0 and the same
		// phase in every one of the frames.
		Input.touches.Clear();
		Input.touches.Add(new Touch { position = new Vector2(x, y), phase = phase });
		Frames(frames);
	}

	static GameObject Make(string name, Transform parent = null, Vector3 position = default)
	{
		var o = new GameObject(name);
		o.transform.parent = parent;
		// Parent is set before localPosition, so the position counts from the parent. With no
		// parent it is the world position.
		o.transform.localPosition = position;
		return o;
	}

	static T Add<T>(string name, Transform parent = null, Vector3 position = default) where T : Component, new() =>
		Make(name, parent, position).AddComponent<T>();

	/// <summary>A square button at the left (viewportX 0) or right (1) edge, moved by its pixel inset.</summary>
	static GUITexture Button(string name, float viewportX, float x, float y, float size = 80)
	{
		// Transform x holds the viewport fraction. At width 800, a right-edge button with inset x
		// -80 covers 720 to 800.
		var button = Add<GUITexture>(name, null, new Vector3(viewportX, 0, 0));
		button.pixelInset = new Rect(x, y, size, size);
		return button;
	}

	static MenuWindow Menu(string name)
	{
		var menu = Add<MenuWindow>(name);
		menu.enabled = false;
		return menu;
	}

	static void Garage()
	{
		Add<Camera>("Main Camera").gameObject.AddComponent<MySmoothFolow>();
		var garage = Make("Garage");
		garage.AddComponent<BoxCollider>();
		var select = garage.AddComponent<selectCar>();
		select.spawnObjects = Enumerable.Range(0, 12).Select(i => new GameObject("Car" + i) { active = false }).ToArray();
		select.leftControl = Button("Left", 0, 0, 200);
		select.rightControl = Button("Right", 1, -80, 200);
		select.gotoGAme = Make("GoToGame");
		select.objToDo = Make("Turntable", null, new Vector3(7, 0, 3));
		select.arryOfGameObj = new[] { Make("Sign"), Make("Shelf") };
		select.raceGuiTexture = new Texture();
		select.backGuiTexture = new Texture();
		select.MyguiStyle = new GUIStyle();
		// One window serves as both Enabled.menu and selectCar.MenuObject, so when Enabled opens
		// it, selectCar sees it open.
		select.MenuObject = garage.AddComponent<Enabled>().menu = Menu("Menu");
		select.MenuObjectBack = Menu("BackMenu");
		var levels = Menu("LevelMenu");
		levels.Elements = new[] { new MenuElement(), new MenuElement(), new MenuElement() };
		levels.gameObject.AddComponent<LevelComplete>();
	}

	/// <summary>
	/// The loading scene holds only LoadLevel, whose Start goes on to LoadLevel.levelIndex.
	/// </summary>
	static void Loading() => Add<LoadLevel>("Loading");

	static void Race()
	{
		var ground = Add<BoxCollider>("Ground");
		// A box 1 unit thick centred at y -0.5 puts the ground's top face at y 0, which the wheels
		// at y 0.4 reach.
		ground.center = new Vector3(0, -0.5f, 0);
		ground.size = new Vector3(1000, 1, 1000);
		var main = Add<CarMain>("CarMain");
		main.cars = Enumerable.Range(0, 10).Select(i => Car("Car" + i, new Vector3(i * 10, 0, 0))).ToArray();
		var remote = Add<CarControlRemote>("Controls");
		remote.mainCar = main;
		remote.leftGuiTexture = Button("Left", 0, 0, 0);
		remote.rightGuiTexture = Button("Right", 0, 100, 0);
		remote.accelerateGuiTexture = Button("Accelerate", 1, -100, 0);
		remote.backGuiTexture = Button("Back", 1, -200, 0);
		remote.handBreakeGuiTexture = Button("Handbrake", 1, -300, 0);
		remote.refreshCarTexture = Button("Refresh", 0, 0, 390);
		remote.slowTimeCarTexture = Button("SlowTime", 0, 100, 390);
		remote.cameraSwithGuiTexture = Button("CameraSwitch", 0, 200, 390);
		remote.openDoorsTexture = Button("OpenDoors", 0, 300, 390);
		remote.upFrontTexture = Button("SuspensionUp", 1, -100, 390);
		remote.downFrontTexture = Button("SuspensionDown", 1, -200, 390);
		remote.touchElement = Make("Touch");
		remote.touchElement.AddComponent<KGFTouch>();
		Add<Camera>("Camera2").depth = 2;
		Add<Camera>("Camera3").depth = 3;
		// A 200-pixel wheel at inset (300, 150) covers x 300 to 500 and y 150 to 350, so
		// TouchSteer measures touch angles around (400, 250).
		Button("SteeringWheel", 0, 300, 150, 200).gameObject.AddComponent<TouchSteer>();
		var trigger = Add<startCars>("Trigger", null, new Vector3(0, 0, 100));
		trigger.gameObject.AddComponent<BoxCollider>().size = new Vector3(20, 5, 20);
		trigger.gameObects = new[] { AICar("AICar0", 50), AICar("AICar1", 60) };
		var light = Add<Light>("PoliceLight");
		var lights = light.gameObject.AddComponent<Lights>();
		lights.flare = light;
		lights.rotSpeed = 4;
		lights.maxIntensity = 3;
		var chaser = Add<Chaser>("Police", null, new Vector3(0, 0, -8));
		// The target is read from CarMain.selectedCar as the scene is built. A later change of
		// selection leaves this field as it is.
		chaser.leader = main.cars[CarMain.selectedCar].transform;
		chaser.follower = chaser.transform;
		Add<SimpleRotate>("Pickup", null, new Vector3(20, 0, 20)).speed = new Vector3(0, 90, 0);
	}

	static CarControl Car(string name, Vector3 position)
	{
		var car = Add<CarControl>(name, null, position);
		car.gameObject.AddComponent<Rigidbody>();
		var body = car.gameObject.AddComponent<BoxCollider>();
		body.center = new Vector3(0, 1, 0);
		// The body box spans y 0.5 to 1.5, above the wheels at 0.4, so their downward rays never
		// meet it.
		body.size = new Vector3(2, 1, 4);
		car.gameObject.AddComponent<CarDamage>();
		var lights = Make("PointLights", car.transform).transform;
		Add<Light>("BrakeLightL", lights);
		Add<Light>("BrakeLightR", lights);
		var colliders = Make("WheelsColider", car.transform).transform;
		WheelCollider Wheel(string wheel, float x, float z)
		{
			var collider = Add<WheelCollider>(wheel, colliders, new Vector3(x, 0.4f, z));
			collider.radius = 0.35f;
			// GetGroundHit casts 0.35 + 0.12 = 0.47 down from local y 0.4, so it finds the
			// ground's top face 0.4 below.
			collider.suspensionDistance = 0.12f;
			// The visible wheel is a child of the car, not of WheelsColider, and is tied to its
			// collider only through CorrespondingCollider.
			Add<WheelAlignment_Script>("Wheel" + wheel, car.transform).CorrespondingCollider = collider;
			return collider;
		}
		car.FrontRight = Wheel("FR", 0.8f, 1.3f);
		car.FrontLeft = Wheel("FL", -0.8f, 1.3f);
		car.RearRight = Wheel("RR", 0.8f, -1.3f);
		car.RearLeft = Wheel("RL", -0.8f, -1.3f);
		Add<CloseDoo>("Door", car.transform, new Vector3(-1, 1, 0.5f));
		// These are the eight corners of a 2 by 1 by 4 box around the Body origin. CarDamage
		// pushes each vertex along its normalized direction, so a dent points toward the middle.
		Add<MeshFilter>("Body", car.transform, new Vector3(0, 1, 0)).mesh.vertices =
			(from x in new[] { -1, 1 } from y in new[] { -0.5f, 0.5f } from z in new[] { -2, 2 } select new Vector3(x, y, z)).ToArray();
		return car;
	}

	static GameObject AICar(string name, float x)
	{
		var car = Car(name, new Vector3(x, 0, 100)).gameObject;
		car.AddComponent<AICar_Script>().waypoints = new[] {
			Make(name + "Waypoint0", null, new Vector3(x, 0, 150)).transform,
			Make(name + "Waypoint1", null, new Vector3(x + 20, 0, 150)).transform };
		return car;
	}
}
