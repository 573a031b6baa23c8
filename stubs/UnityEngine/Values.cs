// Stand-in for Unity's UnityEngine: vectors, rotations, colours and random numbers.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		static float Dot (Vector3 a, Vector3 b) {
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		internal static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		static float Length (Vector3 a) {
			return (float)Math.Sqrt(Dot(a, a));
		}

		public static Vector3 ClampMagnitude (Vector3 vector, float maxLength) {
			float length = Length(vector);
			return length > maxLength ? vector * (maxLength / length) : vector;
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			float length = Length(target - current);
			return length <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / length);
		}

		public static float Angle (Vector3 from, Vector3 to) {
			// A zero-length vector makes this NaN here, where Unity's Angle returns 0.
			double cos = Dot(from, to) / (Length(from) * Length(to));
			return (float)(Math.Acos(Math.Clamp(cos, -1, 1)) * 180 / Math.PI);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// Unity turns about z, then x, then y
		public static Quaternion Euler (Vector3 euler) {
			return Turn(new Vector3(0, 1, 0), euler.y) * Turn(new Vector3(1, 0, 0), euler.x) * Turn(new Vector3(0, 0, 1), euler.z);
		}

		static Quaternion Turn (Vector3 axis, float degrees) {
			double half = degrees * Math.PI / 360;
			Vector3 v = axis * (float)Math.Sin(half);
			return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public static class Mathf {
		public static float PingPong (float t, float length) {
			// C#'s % keeps the sign of t, so a negative t gives a value below 0 here; Unity's
			// PingPong stays between 0 and length.
			return length - Math.Abs(t % (length * 2) - length);
		}

		public static float Sin (float f) {
			return (float)Math.Sin(f);
		}
	}

	public struct Color {
		public float r, g, b;

		public Color (float r, float g, float b) {
			this.r = r;
			this.g = g;
			this.b = b;
		}

		public static Color green { get { return new Color(0, 1, 0); } }
	}

	public static class Random {
		static System.Random numbers = new System.Random();

		public static int Range (int min, int max) {
			return numbers.Next(min, max);
		}
	}
}
