// Stand-in for the Unity engine's components, GUI and physics queries: only the members the game
// calls. There is no physics simulation; the host sets velocities, rpm and collisions.
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float depth;
		/// <summary>The enabled cameras of active objects.</summary>
		public static Camera[] allCameras => Player.Active<Camera>().Where(c => c.enabled).ToArray();
		public static Camera main => allCameras.FirstOrDefault();
	}

	public class Light : Behaviour
	{
		public float intensity, range;
	}

	public class Texture : Object { }

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		/// <summary>pixelInset moved by transform.position times the screen size.</summary>
		public Rect GetScreenRect()
		{
			Rect r = pixelInset;
			r.x += transform.position.x * Screen.width;
			r.y += transform.position.y * Screen.height;
			return r;
		}
		public bool HitTest(Vector3 screenPosition) => GetScreenRect().Contains(screenPosition);
	}

	public class GUIStyle
	{
		public int fontSize;
		public RectOffset padding = new RectOffset();
	}

	public class GUISkin
	{
		public GUIStyle label = new GUIStyle(), button = new GUIStyle();
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		/// <summary>True when the mouse button went up this frame inside the rect; GUI y counts from the top.</summary>
		public static bool Button(Rect position, Texture image) => Input.GetMouseButtonUp(0)
			&& position.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0));
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public void AddForce(Vector3 force, ForceMode mode) => velocity = velocity + force;
		public void AddTorque(Vector3 torque, ForceMode mode) => angularVelocity = angularVelocity + torque;
	}

	public class Collider : Component { }

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
	}

	public struct WheelHit { public Vector3 point; }

	public class WheelCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, suspensionDistance = 0.1f, steerAngle, motorTorque, brakeTorque, rpm;
		public bool GetGroundHit(out WheelHit hit)
		{
			bool grounded = Physics.Raycast(transform.TransformPoint(center), -transform.up, out RaycastHit ray, suspensionDistance + radius);
			hit = new WheelHit { point = ray.point };
			return grounded;
		}
	}

	public struct RaycastHit { public Vector3 point; }

	public static class Physics
	{
		/// <summary>The nearest box of an active object that the ray meets; a box that holds the origin is not hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			Vector3 d = direction.normalized;
			float nearest = float.MaxValue;
			foreach (BoxCollider box in Player.Active<BoxCollider>())
			{
				Vector3 o = box.transform.InverseTransformPoint(origin), l = box.transform.InverseTransformPoint(origin + d) - o;
				float enter = float.MinValue, exit = float.MaxValue;
				for (int i = 0; i < 3; i++)
				{
					float min = box.center[i] - box.size[i] / 2, max = box.center[i] + box.size[i] / 2;
					if (l[i] == 0) { if (o[i] < min || o[i] > max) exit = -1; continue; }
					float t1 = (min - o[i]) / l[i], t2 = (max - o[i]) / l[i];
					enter = System.Math.Max(enter, System.Math.Min(t1, t2));
					exit = System.Math.Min(exit, System.Math.Max(t1, t2));
				}
				if (enter >= 0 && enter <= exit && enter <= maxDistance && enter < nearest) nearest = enter;
			}
			hit = new RaycastHit { point = origin + d * nearest };
			return nearest < float.MaxValue;
		}
	}

	public struct ContactPoint { public Vector3 point; }

	/// <summary>Filled by the host when it reports a collision.</summary>
	public class Collision
	{
		public Transform transform;
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;
	}

	public class Mesh
	{
		Vector3[] stored = new Vector3[0];
		/// <summary>A copy, as the engine gives.</summary>
		public Vector3[] vertices { get => (Vector3[])stored.Clone(); set => stored = (Vector3[])value.Clone(); }
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
	}
}
