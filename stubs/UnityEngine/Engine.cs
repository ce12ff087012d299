// Stand-in for the Unity engine's state: time, screen, application, input and saved preferences.
// The host (the player loop and whoever drives it) sets what the engine would.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, time, timeScale = 1;
	}

	public static class Screen
	{
		public static int width, height;
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform;
		public static string persistentDataPath;
		public static int loadedLevel;
		/// <summary>Set by Quit, for the host to see.</summary>
		public static bool quitRequested;
		internal static int pendingLevel = -1;
		/// <summary>Carried out at the end of the frame.</summary>
		public static void LoadLevel(int index) => pendingLevel = index;
		public static void Quit() => quitRequested = true;
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum ForceMode { VelocityChange }

	public struct Touch
	{
		public int fingerId;
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>Plain state that the host sets; keysDown and mouseButtonUp last one frame, and ended touches leave.</summary>
	public static class Input
	{
		public static readonly HashSet<string> keys = new HashSet<string>(), keysDown = new HashSet<string>();
		public static int mouseButtonUp = -1;
		public static Vector3 mousePosition, acceleration;
		public static readonly List<Touch> touches = new List<Touch>();
		public static bool GetKey(KeyCode key) => GetKey(key.ToString().ToLower());
		public static bool GetKey(string name) => keys.Contains(name);
		public static bool GetKeyDown(string name) => keysDown.Contains(name);
		public static bool GetMouseButtonUp(int button) => mouseButtonUp == button;
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];

		internal static void EndFrame()
		{
			keysDown.Clear();
			mouseButtonUp = -1;
			touches.RemoveAll(t => t.phase >= TouchPhase.Ended);
		}
	}

	/// <summary>Kept as key=value lines in a file under persistentDataPath, so they last between starts.</summary>
	public static class PlayerPrefs
	{
		static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
		static Dictionary<string, string> Read() => File.Exists(FilePath)
			? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();
		public static bool HasKey(string key) => Read().ContainsKey(key);
		public static void SetInt(string key, int value)
		{
			var prefs = Read();
			prefs[key] = value.ToString();
			File.WriteAllLines(FilePath, prefs.Select(p => p.Key + "=" + p.Value));
		}
		public static void DeleteAll() => File.Delete(FilePath);
	}
}
