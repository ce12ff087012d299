// Stand-in for the Unity engine's math types: only the members the game calls, computed for real.
using N = System.Numerics;
using static System.MathF;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		/// <summary>
		/// Any index other than 0 or 1 gives z here; Unity throws IndexOutOfRangeException outside
		/// 0 to 2.
		/// </summary>
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public float magnitude => Sqrt(x * x + y * y + z * z);
		/// <summary>
		/// Only a zero length gives zero here; Unity already returns zero below a length of 1e-5.
		/// </summary>
		public Vector3 normalized => magnitude > 0 ? this / magnitude : zero;
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static Vector3 operator /(Vector3 a, float d) => a * (1 / d);
		internal N.Vector3 Num => new N.Vector3(x, y, z);
		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Quaternion
	{
		N.Quaternion q;
		Quaternion(N.Quaternion q) { this.q = q; }
		public static Quaternion identity => new Quaternion(N.Quaternion.Identity);
		static Quaternion Axis(float x, float y, float z, float degrees) =>
			new Quaternion(N.Quaternion.CreateFromAxisAngle(new N.Vector3(x, y, z), degrees * Mathf.Deg2Rad));
		/// <summary>Rotates about z, then x, then y, as the engine does.</summary>
		public static Quaternion Euler(float x, float y, float z) => Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
		public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Slerp(a.q, b.q, Mathf.Clamp(t, 0, 1)));
		public static Quaternion Inverse(Quaternion a) => new Quaternion(N.Quaternion.Inverse(a.q));
		public static Quaternion LookRotation(Vector3 f) => Euler(Asin(-f.normalized.y) * Mathf.Rad2Deg, Atan2(f.x, f.z) * Mathf.Rad2Deg, 0);
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
		public static Vector3 operator *(Quaternion a, Vector3 v)
		{
			var r = N.Vector3.Transform(v.Num, a.q);
			return new Vector3(r.X, r.Y, r.Z);
		}
		public Vector3 eulerAngles
		{
			get
			{
				Vector3 f = this * Vector3.forward, r = this * new Vector3(1, 0, 0), u = this * Vector3.up;
				return new Vector3(Deg(Asin(System.Math.Clamp(-f.y, -1, 1))), Deg(Atan2(f.x, f.z)), Deg(Atan2(r.y, u.y)));
			}
		}
		static float Deg(float radians) => (radians * Mathf.Rad2Deg + 360) % 360;
	}

	public static class Mathf
	{
		public const float Deg2Rad = PI / 180, Rad2Deg = 180 / PI;
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
		public static float Sin(float f) => System.MathF.Sin(f);
		public static float Atan2(float y, float x) => System.MathF.Atan2(y, x);
		public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector3 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public class RectOffset
	{
		public int top, left;
	}
}
