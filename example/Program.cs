// Starts the game on the engine stand-in and plays one short session, printing what the game's own
// objects hold after each step.
using System;
using System.IO;
using UnityEngine;

// GUITexture.GetScreenRect adds viewport x times this width to each inset. The screen points
// clicked and touched below are worked out for an 800 by 480 screen.
Screen.width = 800;
Screen.height = 480;
// PlayerPrefs.txt goes in the folder named by the first argument, or in a data folder under the
// current directory. File.WriteAllLines throws when that folder is missing, so the next line
// creates it.
Application.persistentDataPath = Path.GetFullPath(args.Length > 0 ? args[0] : "data");
Directory.CreateDirectory(Application.persistentDataPath);
Scenes.Register();
Player.Load(0);
Scenes.Frames(1);

Scenes.Find("Garage").SendMessage("OnMouseUp");
Scenes.Frames(1);
Console.WriteLine($"Garage clicked: showing {selectCar.currentObject.name}");
// (40, 240) lies in the garage Left button, whose screen rect runs x 0 to 80 and y 200 to 280.
Scenes.Click(40, 240);
Console.WriteLine($"Left arrow: showing {selectCar.currentObject.name}");
Scenes.Click(720, 52);
Console.WriteLine($"Race pressed: level {Application.loadedLevel} (the loading scene)");
Scenes.Frames(1);
CarControl car = Scenes.Find<CarMain>().cars[CarMain.selectedCar];
Console.WriteLine($"Loaded level {Application.loadedLevel} with car {CarMain.selectedCar}");

// (740, 40) is inside Accelerate (x 700 to 780, y 0 to 80), held Stationary for ten frames.
Scenes.Touch(740, 40, TouchPhase.Stationary, 10);
Console.WriteLine($"Accelerate held: motorInput {car.motorInput:0.00}, rear wheel torque {car.RearLeft.motorTorque:0}");
Scenes.Touch(40, 40, TouchPhase.Stationary, 10);
Console.WriteLine($"Left arrow held: steerInput {car.steerInput:0.00}, front wheel angle {car.FrontLeft.steerAngle:0.0}");
Scenes.Touch(40, 40, TouchPhase.Ended);
Console.WriteLine($"Let go: motorInput {car.motorInput:0.00}, steerInput {car.steerInput:0.00}");

car.transform.localEulerAngles = new Vector3(0, 30, 120);
Console.WriteLine($"Car rolled over: rotation {car.transform.localEulerAngles}");
// (40, 430) falls in Refresh, at x 0 to 80, y 390 to 470.
Scenes.Touch(40, 430, TouchPhase.Stationary);
Scenes.Touch(40, 430, TouchPhase.Ended);
Console.WriteLine($"Refresh: rotation {car.transform.localEulerAngles}, height {car.transform.position.y:0.00}");

Scenes.Click(340, 430);
// Forty frames of 0.05 seconds give the doors two simulated seconds.
Scenes.Frames(40);
Console.WriteLine($"Doors pressed: open {CloseDoo.open}, door angle {car.GetComponentsInChildren<CloseDoo>()[0].transform.localEulerAngles.x:0}");
