// Stand-in for the Unity engine (UnityEngine): the value types, written for this project's scripts.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float inX, float inY, float inZ) { x = inX; y = inY; z = inZ; }

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 down { get { return new Vector3(0f, -1f, 0f); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		// Unity's tolerance: vectors closer than about 1e-5 are equal.
		public static bool operator ==(Vector3 a, Vector3 b) { Vector3 d = a - b; return Dot(d, d) < 9.99999944E-11f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object inOther) { return inOther is Vector3 && this == (Vector3)inOther; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }

		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static float Magnitude(Vector3 a) { return (float)Math.Sqrt(Dot(a, a)); }
		public static float Distance(Vector3 a, Vector3 b) { return Magnitude(a - b); }

		public static Vector3 Normalize(Vector3 a)
		{
			float m = Magnitude(a);
			return m > 1E-05f ? a / m : zero;
		}

		/// <summary>
		/// Turns a toward b by the fraction t of the angle between them, blending their lengths.
		/// </summary>
		public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp(t, 0f, 1f);
			Vector3 from = Normalize(a);
			Vector3 to = Normalize(b);
			float dot = Mathf.Clamp(Dot(from, to), -1f, 1f);
			double angle = Math.Acos(dot) * t;
			Vector3 side = Normalize(to - from * dot);
			float length = Magnitude(a) + (Magnitude(b) - Magnitude(a)) * t;
			return (from * (float)Math.Cos(angle) + side * (float)Math.Sin(angle)) * length;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float inX, float inY) { x = inX; y = inY; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float inX, float inY, float inZ, float inW) { x = inX; y = inY; z = inZ; w = inW; }

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		internal Quaternion inverse { get { return new Quaternion(-x, -y, -z, w); } }

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2f;
			return v + t * q.w + Vector3.Cross(u, t);
		}

		public static Quaternion AngleAxis(float inAngle, Vector3 inAxis)
		{
			Vector3 axis = Vector3.Normalize(inAxis);
			double half = inAngle * Math.PI / 360.0;
			float s = (float)Math.Sin(half);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
		}

		/// <summary>
		/// Unity's order: z first, then x, then y, all about world axes.
		/// </summary>
		public static Quaternion Euler(float inX, float inY, float inZ)
		{
			return AngleAxis(inY, Vector3.up) * AngleAxis(inX, new Vector3(1f, 0f, 0f)) * AngleAxis(inZ, new Vector3(0f, 0f, 1f));
		}

		public static Quaternion FromToRotation(Vector3 inFrom, Vector3 inTo)
		{
			Vector3 from = Vector3.Normalize(inFrom);
			Vector3 to = Vector3.Normalize(inTo);
			float dot = Vector3.Dot(from, to);
			if (dot < -0.999999f)
			{
				Vector3 axis = Vector3.Cross(new Vector3(1f, 0f, 0f), from);
				if (Vector3.Magnitude(axis) < 1E-05f)
				{
					axis = Vector3.Cross(new Vector3(0f, 1f, 0f), from);
				}
				return AngleAxis(180f, axis);
			}
			Vector3 c = Vector3.Cross(from, to);
			Quaternion q = new Quaternion(c.x, c.y, c.z, 1f + dot);
			float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
		}

		/// <summary>
		/// Turns z onto inForward, then about it so that y leans toward inUp.
		/// </summary>
		public static Quaternion LookRotation(Vector3 inForward, Vector3 inUp)
		{
			Quaternion toForward = FromToRotation(new Vector3(0f, 0f, 1f), inForward);
			Vector3 forward = Vector3.Normalize(inForward);
			Vector3 up = Vector3.Normalize(inUp - forward * Vector3.Dot(inUp, forward));
			Vector3 currentUp = toForward * Vector3.up;
			float angle = (float)(Math.Atan2(Vector3.Dot(Vector3.Cross(currentUp, up), forward), Vector3.Dot(currentUp, up)) * 180.0 / Math.PI);
			return AngleAxis(angle, forward) * toForward;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float inR, float inG, float inB, float inA) { r = inR; g = inG; b = inB; a = inA; }

		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }

		public static Color Lerp(Color inA, Color inB, float t)
		{
			t = Mathf.Clamp(t, 0f, 1f);
			return new Color(inA.r + (inB.r - inA.r) * t, inA.g + (inB.g - inA.g) * t, inA.b + (inB.b - inA.b) * t, inA.a + (inB.a - inA.a) * t);
		}
	}

	public struct Matrix4x4
	{
		public float m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23, m30, m31, m32, m33;

		public void SetTRS(Vector3 inPos, Quaternion inRotation, Vector3 inScale)
		{
			Vector3 c0 = inRotation * new Vector3(inScale.x, 0f, 0f);
			Vector3 c1 = inRotation * new Vector3(0f, inScale.y, 0f);
			Vector3 c2 = inRotation * new Vector3(0f, 0f, inScale.z);
			m00 = c0.x; m01 = c1.x; m02 = c2.x; m03 = inPos.x;
			m10 = c0.y; m11 = c1.y; m12 = c2.y; m13 = inPos.y;
			m20 = c0.z; m21 = c1.z; m22 = c2.z; m23 = inPos.z;
			m30 = 0f; m31 = 0f; m32 = 0f; m33 = 1f;
		}
	}

	public static class Mathf
	{
		public static float Clamp(float inValue, float inMin, float inMax) { return inValue < inMin ? inMin : inValue > inMax ? inMax : inValue; }
		public static int Clamp(int inValue, int inMin, int inMax) { return inValue < inMin ? inMin : inValue > inMax ? inMax : inValue; }
	}

	public static class Random
	{
		/// <summary>
		/// This stub seeds with 1 here and again in StandIn.Reset, so every test draws the same
		/// sequence. Unity does not start from a fixed seed, so its sequence differs from run to
		/// run.
		/// </summary>
		internal static System.Random sRandom = new System.Random(1);

		/// <summary>
		/// The upper bound is left out, as in Unity's integer Range.
		/// </summary>
		public static int Range(int inMin, int inMax) { return inMax > inMin ? sRandom.Next(inMin, inMax) : inMin; }
	}
}
