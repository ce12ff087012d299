// Stand-in for the Unity engine's player loop, the one part with no engine counterpart: the host
// registers a scene builder per level index and calls Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		/// <summary>One scene builder per level index.</summary>
		public static Action[] scenes;
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		static readonly List<(IEnumerator routine, float due)> routines = new List<(IEnumerator, float)>();

		/// <summary>Empties the scene and builds level index.</summary>
		public static void Load(int index)
		{
			doomed.AddRange(objects.Where(o => o.transform.parent == null));
			RemoveDoomed();
			routines.Clear();
			Application.pendingLevel = -1;
			Application.loadedLevel = index;
			scenes[index]();
		}

		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour m in Live())
				if (!m.started) { m.started = true; Call(m, "Start"); }
			foreach (MonoBehaviour m in Live()) Call(m, "Update");
			foreach (var r in routines.ToArray())
				if (r.due <= Time.time) { routines.Remove(r); Step(r.routine); }
			foreach (MonoBehaviour m in Live()) Call(m, "LateUpdate");
			foreach (MonoBehaviour m in Live()) Call(m, "OnGUI");
			Input.EndFrame();
			RemoveDoomed();
			if (Application.pendingLevel >= 0) Load(Application.pendingLevel);
		}

		static MonoBehaviour[] Live() => Active<MonoBehaviour>().Where(m => m.enabled).ToArray();

		/// <summary>The components of type T on the scene's active objects.</summary>
		internal static IEnumerable<T> Active<T>() where T : Component =>
			objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>());

		/// <summary>Calls a message by name, public or not; an IEnumerator result runs as a coroutine.</summary>
		internal static void Call(MonoBehaviour m, string name, object value = null)
		{
			MethodInfo method = m.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method?.Invoke(m, method.GetParameters().Length > 0 ? new[] { value } : null) is IEnumerator routine)
				m.StartCoroutine(routine);
		}

		internal static void Step(IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
		}

		static void RemoveDoomed()
		{
			doomed.ToList().ForEach(Remove);
			doomed.Clear();
		}

		static void Remove(GameObject o)
		{
			o.destroyed = true;
			o.components.ForEach(c => c.destroyed = true);
			objects.Remove(o);
			o.transform.children.ForEach(c => Remove(c.gameObject));
		}
	}
}
