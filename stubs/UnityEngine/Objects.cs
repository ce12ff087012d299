// Stand-in for the Unity engine's objects, components and transforms: only the members the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }
		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		/// <summary>Copies a GameObject with its children and components; the copy is active.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Anything but a GameObject throws on this cast; Unity also accepts a component and
			// returns its counterpart on the copy.
			GameObject copy = Copy((GameObject)original, null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// The copy is always active here, while Unity keeps the original's active state.
			copy.active = true;
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent)
		{
			var copy = new GameObject(original.name) { active = original.active };
			foreach (Component c in original.components.Skip(1))
				copy.Add(c.Copy());
			Transform from = original.transform, to = copy.transform;
			to.parent = parent;
			to.localPosition = from.localPosition;
			to.localRotation = from.localRotation;
			to.localScale = from.localScale;
			foreach (Transform child in from.children.ToArray())
				Copy(child.gameObject, to);
			return copy;
		}

		/// <summary>Takes the object and its children out of the scene at the end of the frame.</summary>
		public static void Destroy(Object o) => Player.doomed.Add((GameObject)o);
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public bool active { get; set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Player.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => active = value;
		internal T Add<T>(T c) where T : Component { c.gameObject = this; components.Add(c); return c; }
		public T AddComponent<T>() where T : Component, new() => Add(new T());
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		/// <summary>
		/// Inactive children are searched too; Unity skips them unless includeInactive is passed.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component =>
			components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

		/// <summary>Calls the method on each MonoBehaviour of the object that has one.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToArray())
				Player.Call(m, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public bool active { get => gameObject.active; set => gameObject.active = value; }
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public T[] GetComponentsInChildren<T>() where T : Component => gameObject.GetComponentsInChildren<T>();
		internal Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public static void print(object message) => Console.WriteLine(message);
		public void StartCoroutine(IEnumerator routine) => Player.Step(routine);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition, localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get => parentTransform;
			// localPosition is kept, so the world position moves with the new parent; Unity's
			// parent setter keeps the world position.
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public Vector3 position
		{
			get => parent ? parent.TransformPoint(localPosition) : localPosition;
			set => localPosition = parent ? parent.InverseTransformPoint(value) : value;
		}
		public Quaternion rotation
		{
			get => parent ? parent.rotation * localRotation : localRotation;
			set => localRotation = parent ? Quaternion.Inverse(parent.rotation) * value : value;
		}
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 up => rotation * Vector3.up;
		public Vector3 forward => rotation * Vector3.forward;

		public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale;
			return Vector3.Scale(Quaternion.Inverse(rotation) * (p - position), new Vector3(1 / s.x, 1 / s.y, 1 / s.z));
		}
		Vector3 lossyScale => parent ? Vector3.Scale(parent.lossyScale, localScale) : localScale;

		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z), Space.Self);
		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			if (relativeTo == Space.Self) localRotation = localRotation * Quaternion.Euler(eulers);
			else rotation = Quaternion.Euler(eulers) * rotation;
		}
		public void Translate(Vector3 translation) => position = position + rotation * translation;
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
	}
}
