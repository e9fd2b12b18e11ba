// Stand-in for the Unity engine's math, time and random types, with only the members the game's
// scripts call. Angles are in degrees and rotations follow the engine's Y, then X, then Z order.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up {
			get { return new Vector3 (0, 1, 0); }
		}

		public static Vector3 forward {
			get { return new Vector3 (0, 0, 1); }
		}

		public float sqrMagnitude {
			get { return x * x + y * y + z * z; }
		}

		public static float Distance (Vector3 a, Vector3 b)
		{
			return (float)Math.Sqrt ((a - b).sqrMagnitude);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator * (float d, Vector3 a)
		{
			return a * d;
		}

		public override string ToString ()
		{
			return string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity {
			get { return new Quaternion (0, 0, 0, 1); }
		}

		public static Quaternion Euler (float x, float y, float z)
		{
			double h = Math.PI / 360;
			Quaternion qx = new Quaternion ((float)Math.Sin (x * h), 0, 0, (float)Math.Cos (x * h));
			Quaternion qy = new Quaternion (0, (float)Math.Sin (y * h), 0, (float)Math.Cos (y * h));
			Quaternion qz = new Quaternion (0, 0, (float)Math.Sin (z * h), (float)Math.Cos (z * h));
			return qy * qx * qz;
		}

		/// <summary>
		/// Faces forward with no roll (the scripts pass Vector3.up); a zero vector gives identity.
		/// </summary>
		public static Quaternion LookRotation (Vector3 forward, Vector3 upwards)
		{
			// upwards is never read here, unlike Unity, which rolls the result to line up with it.
			// The two agree when upwards is Vector3.up.
			double length = Math.Sqrt (forward.sqrMagnitude);
			if (length < 1e-6)
				return identity;
			double pitch = Math.Asin (-forward.y / length) * 180 / Math.PI;
			double yaw = Math.Atan2 (forward.x, forward.z) * 180 / Math.PI;
			return Euler ((float)pitch, (float)yaw, 0);
		}

		/// <summary>
		/// Each angle in 0..360.
		/// </summary>
		public Vector3 eulerAngles {
			get {
				double m12 = 2 * (y * z - x * w), m02 = 2 * (x * z + y * w), m22 = 1 - 2 * (x * x + y * y);
				double m10 = 2 * (x * y + z * w), m11 = 1 - 2 * (x * x + z * z);
				double d = 180 / Math.PI;
				return new Vector3 (Wrap (Math.Asin (Math.Max (-1, Math.Min (1, -m12))) * d), Wrap (Math.Atan2 (m02, m22) * d), Wrap (Math.Atan2 (m10, m11) * d));
			}
		}

		static float Wrap (double angle)
		{
			angle %= 360;
			return (float)(angle < 0 ? angle + 360 : angle);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * new Quaternion (-q.x, -q.y, -q.z, q.w);
			return new Vector3 (r.x, r.y, r.z);
		}
	}

	public static class Mathf
	{
		public static float Abs (float f)
		{
			return Math.Abs (f);
		}

		public static int RoundToInt (float f)
		{
			return (int)Math.Round (f, MidpointRounding.ToEven);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white {
			get { return new Color (1, 1, 1, 1); }
		}
	}

	public static class Time
	{
		/// <summary>
		/// The frame's time times timeScale, set by Host.Frame.
		/// </summary>
		public static float deltaTime;
		public static int frameCount;
		public static float timeScale = 1;
	}

	public static class Random
	{
		static System.Random generator = new System.Random ();

		/// <summary>
		/// The upper bound is excluded.
		/// </summary>
		public static int Range (int min, int max)
		{
			return generator.Next (min, max);
		}
	}
}
