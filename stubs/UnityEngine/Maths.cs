// Stand-in for the Unity engine's maths types: Vector3, Vector4, Quaternion, Color, Mathf, Ray
// and RaycastHit. Left-handed, y up and z forward, as in Unity.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z = 0f)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 one => new Vector3 (1, 1, 1);
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 right => new Vector3 (1, 0, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);

		public float sqrMagnitude => x * x + y * y + z * z;
		public float magnitude => Mathf.Sqrt (sqrMagnitude);
		public Vector3 normalized => magnitude > 1e-5f ? this * (1f / magnitude) : zero;

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross (Vector3 a, Vector3 b) => new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}

	public struct Vector4
	{
		public float x, y, z, w;

		public Vector4 (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Vector4 operator * (Vector4 a, float d) => new Vector4 (a.x * d, a.y * d, a.z * d, a.w * d);
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion (0, 0, 0, 1);

		public static Quaternion Inverse (Quaternion q) => new Quaternion (-q.x, -q.y, -q.z, q.w);

		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			float half = angle * Mathf.Deg2Rad / 2, s = Mathf.Sin (half);
			var n = axis.normalized;
			return new Quaternion (n.x * s, n.y * s, n.z * s, Mathf.Cos (half));
		}

		/// <summary>Rotates about z, then x, then y, as Unity's Euler angles do.</summary>
		public static Quaternion Euler (float x, float y, float z) =>
			AngleAxis (y, Vector3.up) * AngleAxis (x, Vector3.right) * AngleAxis (z, Vector3.forward);

		/// <summary>The rotation whose forward is the given direction, keeping its up towards world up.</summary>
		public static Quaternion LookRotation (Vector3 forward)
		{
			var f = forward.normalized;
			if (f.sqrMagnitude == 0)
				return identity;
			var r = Vector3.Cross (Vector3.up, f);
			r = r.sqrMagnitude < 1e-10f ? Vector3.right : r.normalized;
			var u = Vector3.Cross (f, r);
			float trace = r.x + u.y + f.z;
			if (trace > 0) {
				float s = Mathf.Sqrt (trace + 1) * 2;
				return new Quaternion ((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z) {
				float s = Mathf.Sqrt (1 + r.x - u.y - f.z) * 2;
				return new Quaternion (s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z) {
				float s = Mathf.Sqrt (1 + u.y - r.x - f.z) * 2;
				return new Quaternion ((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float t = Mathf.Sqrt (1 + f.z - r.x - u.y) * 2;
			return new Quaternion ((f.x + r.z) / t, (f.y + u.z) / t, t / 4, (r.y - u.x) / t);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			var u = new Vector3 (q.x, q.y, q.z);
			return u * (2f * Vector3.Dot (u, v)) + v * (q.w * q.w - Vector3.Dot (u, u)) + Vector3.Cross (u, v) * (2f * q.w);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red => new Color (1, 0, 0);
		public static Color white => new Color (1, 1, 1);
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180);
		public static float Sin (float f) => (float)Math.Sin (f);
		public static float Cos (float f) => (float)Math.Cos (f);
		public static float Sqrt (float f) => (float)Math.Sqrt (f);
		public static float Floor (float f) => (float)Math.Floor (f);
		public static int RoundToInt (float f) => (int)Math.Round (f, MidpointRounding.ToEven);
		public static float Clamp (float value, float min, float max) => value < min ? min : value > max ? max : value;
		public static float Repeat (float t, float length) => Clamp (t - Floor (t / length) * length, 0, length);
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform => collider.transform;
	}
}
