// Stand-in for the Unity engine: the value types the scripts use, with their real arithmetic.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 right => new Vector3 (1, 0, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public float magnitude => (float)Math.Sqrt (x * x + y * y + z * z);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator - (Vector3 a) => new Vector3 (-a.x, -a.y, -a.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public override string ToString () => string.Format ("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion (0, 0, 0, 1);

		// Turns about z, then x, then y, as the engine does
		public static Quaternion Euler (float x, float y, float z) => Axis (new Vector3 (0, y, 0)) * Axis (new Vector3 (x, 0, 0)) * Axis (new Vector3 (0, 0, z));

		static Quaternion Axis (Vector3 degrees)
		{
			float angle = degrees.magnitude * Mathf.Deg2Rad / 2, s = angle == 0 ? 0 : (float)Math.Sin (angle) / degrees.magnitude;
			return new Quaternion (degrees.x * s, degrees.y * s, degrees.z * s, (float)Math.Cos (angle));
		}

		/// <summary>
		/// Gives x from -90 to 90 and y and z from -180 to 180, unlike Unity's 0 to 360;
		/// Transform's setter wraps them back into 0 to 360.
		/// </summary>
		public Vector3 eulerAngles => new Vector3 ((float)Math.Asin (Math.Clamp (2 * (w * x - y * z), -1, 1)),
			(float)Math.Atan2 (2 * (w * y + x * z), 1 - 2 * (x * x + y * y)),
			(float)Math.Atan2 (2 * (w * z + x * y), 1 - 2 * (x * x + z * z))) * Mathf.Rad2Deg;

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3 (q.x, q.y, q.z), t = Cross (u, v) * 2;
			return v + t * q.w + Cross (u, t);
		}

		static Vector3 Cross (Vector3 a, Vector3 b) => new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color (1, 1, 1, 1);
		public static Color black => new Color (0, 0, 0, 1);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString () => string.Format ("({0:0}, {1:0}, {2:0}, {3:0})", x, y, width, height);
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)Math.PI / 180, Rad2Deg = 180 / (float)Math.PI;
		public static float Lerp (float a, float b, float t) => a + (b - a) * Math.Clamp (t, 0, 1);
		public static float LerpAngle (float a, float b, float t) => a + (((b - a) % 360 + 540) % 360 - 180) * Math.Clamp (t, 0, 1);
		public static float Round (float f) => (float)Math.Round (f);
	}

	public static class Random
	{
		internal static System.Random numbers;
		// An int range leaves out its top, a float range takes it in
		public static int Range (int min, int max) => numbers.Next (min, max);
		public static float Range (float min, float max) => min + (max - min) * numbers.Next ((1 << 24) + 1) / (1 << 24);
	}
}
