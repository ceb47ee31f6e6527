// A plain stand-in for the Unity engine, not Unity itself: vectors, quaternions, colours, rectangles
// and the random numbers that the scripts use. System.Numerics does the quaternion work.
using System;
using Numerics = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }

		internal float magnitude { get { return (float) Math.Sqrt (x * x + y * y + z * z); } }

		internal float this [int axis]
		{
			get { return axis == 0 ? x : axis == 1 ? y : z; }
			set { if (axis == 0) x = value; else if (axis == 1) y = value; else z = value; }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Mathf.Clamp (t, 0, 1);
		}

		public static float Distance (Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		internal static Vector3 Scale (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z);
		}

		internal Numerics.Vector3 numerics { get { return new Numerics.Vector3 (x, y, z); } }

		internal static Vector3 From (Numerics.Vector3 v)
		{
			return new Vector3 (v.X, v.Y, v.Z);
		}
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
	}

	// Euler angles turn about z, then x, then y, and read back in 0..360, as in Unity.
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

		Quaternion (Numerics.Quaternion q) : this (q.X, q.Y, q.Z, q.W)
		{
		}

		Numerics.Quaternion numerics { get { return new Numerics.Quaternion (x, y, z, w); } }

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (a.numerics * b.numerics);
		}

		public static Vector3 operator * (Quaternion rotation, Vector3 point)
		{
			return Vector3.From (Numerics.Vector3.Transform (point.numerics, rotation.numerics));
		}

		internal static Quaternion Inverse (Quaternion rotation)
		{
			return new Quaternion (Numerics.Quaternion.Inverse (rotation.numerics));
		}

		static Numerics.Quaternion Turn (Numerics.Vector3 axis, double degrees)
		{
			return Numerics.Quaternion.CreateFromAxisAngle (axis, (float) (degrees * Math.PI / 180));
		}

		public static Quaternion Euler (Vector3 euler)
		{
			return new Quaternion (Turn (Numerics.Vector3.UnitY, euler.y) * Turn (Numerics.Vector3.UnitX, euler.x) * Turn (Numerics.Vector3.UnitZ, euler.z));
		}

		public Vector3 eulerAngles
		{
			get
			{
				double sinX = Math.Clamp (-2 * (y * z - x * w), -1, 1);
				if (Math.Abs (sinX) > 0.99999)
					return new Vector3 (Degrees (Math.Asin (sinX)), Degrees (Math.Atan2 (-2 * (x * z - y * w), 1 - 2 * (y * y + z * z))), 0);
				return new Vector3 (Degrees (Math.Asin (sinX)), Degrees (Math.Atan2 (2 * (x * z + y * w), 1 - 2 * (x * x + y * y))), Degrees (Math.Atan2 (2 * (x * y + z * w), 1 - 2 * (x * x + z * z))));
			}
		}

		static float Degrees (double radians)
		{
			float degrees = (float) (radians * 180 / Math.PI) % 360;
			if (degrees < 0) degrees += 360;
			return degrees >= 360 ? 0 : degrees;
		}

		public static Quaternion LookRotation (Vector3 forward)
		{
			Numerics.Vector3 ahead = Numerics.Vector3.Normalize (forward.numerics);
			Numerics.Vector3 right = Numerics.Vector3.Cross (Numerics.Vector3.UnitY, ahead);
			right = right.LengthSquared () < 1e-10f ? Numerics.Vector3.UnitX : Numerics.Vector3.Normalize (right);
			Numerics.Vector3 up = Numerics.Vector3.Cross (ahead, right);
			return new Quaternion (Numerics.Quaternion.CreateFromRotationMatrix (new Numerics.Matrix4x4 (right.X, right.Y, right.Z, 0, up.X, up.Y, up.Z, 0, ahead.X, ahead.Y, ahead.Z, 0, 0, 0, 0, 1)));
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			return new Quaternion (Numerics.Quaternion.Slerp (a.numerics, b.numerics, Mathf.Clamp (t, 0, 1)));
		}

		public static Quaternion FromToRotation (Vector3 fromDirection, Vector3 toDirection)
		{
			Numerics.Vector3 from = Numerics.Vector3.Normalize (fromDirection.numerics), to = Numerics.Vector3.Normalize (toDirection.numerics);
			Numerics.Vector3 axis = Numerics.Vector3.Cross (from, to);
			float cos = Numerics.Vector3.Dot (from, to);
			if (axis.LengthSquared () < 1e-10f)
			{
				if (cos > 0) return identity;
				axis = Numerics.Vector3.Cross (Math.Abs (from.X) < 0.9f ? Numerics.Vector3.UnitX : Numerics.Vector3.UnitY, from);
			}
			return new Quaternion (Numerics.Quaternion.CreateFromAxisAngle (Numerics.Vector3.Normalize (axis), (float) Math.Acos (Math.Clamp (cos, -1, 1))));
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		internal bool Contains (float pointX, float pointY)
		{
			return pointX >= x && pointX < x + width && pointY >= y && pointY < y + height;
		}
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;

		public static float Sin (float f)
		{
			return (float) Math.Sin (f);
		}

		public static float Clamp (float value, float min, float max)
		{
			if (value < min) value = min;
			else if (value > max) value = max;
			return value;
		}
	}

	public static class Random
	{
		internal static System.Random generator = new System.Random (1);

		public static float value { get { return Range (0f, 1f); } }

		// Both ends can come.
		public static float Range (float min, float max)
		{
			return min + (max - min) * generator.Next (0x1000001) / 0x1000000;
		}

		// The maximum is left out.
		public static int Range (int min, int max)
		{
			return max > min ? generator.Next (min, max) : min;
		}
	}
}
