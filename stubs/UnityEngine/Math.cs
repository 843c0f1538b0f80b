// Stand-in for the Unity engine: Vector2, Vector3, Quaternion, Matrix4x4, Mathf, Color and Random.
// Rotations hand on to System.Numerics.
using System;
using System.Globalization;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return "(" + Vector3.F(x) + ", " + Vector3.F(y) + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0) { }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		internal static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		internal float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		internal Vector3 normalized { get { float m = magnitude; return m > 0 ? this * (1 / m) : zero; } }
		internal float this[int i]
		{
			get { return i == 0 ? x : i == 1 ? y : z; }
			set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; }
		}
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		/// <summary>
		/// This stub compares components exactly, unlike Unity, whose == treats vectors within a
		/// tiny distance of each other as equal.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		internal N.Vector3 N { get { return new N.Vector3(x, y, z); } }
		internal static Vector3 From(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
		internal static string F(float f) { return (Math.Round(f, 3) + 0.0).ToString("0.###", CultureInfo.InvariantCulture); }
		public override string ToString() { return "(" + F(x) + ", " + F(y) + ", " + F(z) + ")"; }
	}

	public struct Quaternion
	{
		internal N.Quaternion q;
		Quaternion(N.Quaternion q) { this.q = q; }
		public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }
		const float Rad = (float)(Math.PI / 180);

		/// <summary>Unity's order: z, then x, then y.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Rad, x * Rad, z * Rad));
		}

		internal static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }

		/// <summary>A zero axis gives the identity.</summary>
		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			if (axis.magnitude == 0) return identity;
			return new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.N), angle * Rad));
		}

		internal static Quaternion Inverse(Quaternion r) { return new Quaternion(N.Quaternion.Inverse(r.q)); }
		public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.q * b.q); }
		public static Vector3 operator *(Quaternion r, Vector3 v) { return Vector3.From(N.Vector3.Transform(v.N, r.q)); }

		/// <summary>Each angle in 0..360.</summary>
		public Vector3 eulerAngles
		{
			get
			{
				N.Quaternion n = N.Quaternion.Normalize(q);
				float r02 = 2 * (n.X * n.Z + n.W * n.Y), r22 = 1 - 2 * (n.X * n.X + n.Y * n.Y);
				float r12 = 2 * (n.Y * n.Z - n.W * n.X), r10 = 2 * (n.X * n.Y + n.W * n.Z), r11 = 1 - 2 * (n.X * n.X + n.Z * n.Z);
				float x = (float)Math.Asin(Math.Clamp(-r12, -1, 1));
				float y = (float)Math.Atan2(r02, r22), z = (float)Math.Atan2(r10, r11);
				if (Math.Abs(r12) > 0.9999f)
				{
					// Looking straight up or down: the turn is all y.
					y = (float)Math.Atan2(-2 * (n.X * n.Z - n.W * n.Y), 1 - 2 * (n.Y * n.Y + n.Z * n.Z));
					z = 0;
				}
				return new Vector3(Deg(x), Deg(y), Deg(z));
			}
		}

		static float Deg(float rad)
		{
			float d = (float)Math.Round(rad / Rad, 4) % 360;
			return (d < 0 ? d + 360 : d) + 0f;
		}

		public override string ToString() { return eulerAngles.ToString(); }
	}

	public struct Matrix4x4
	{
		internal N.Matrix4x4 m;
		internal static Matrix4x4 TRS(Vector3 pos, Quaternion rot, Vector3 scale)
		{
			return new Matrix4x4 { m = N.Matrix4x4.CreateScale(scale.N) * N.Matrix4x4.CreateFromQuaternion(rot.q) * N.Matrix4x4.CreateTranslation(pos.N) };
		}
		/// <summary>a * b applies b first.</summary>
		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b) { return new Matrix4x4 { m = b.m * a.m }; }
		internal Vector3 MultiplyPoint(Vector3 v) { return Vector3.From(N.Vector3.Transform(v.N, m)); }
	}

	public static class Mathf
	{
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
	}

	public static class Random
	{
		/// <summary>
		/// NextDouble never returns 1, so value here lies in [0, 1), unlike Unity's Random.value,
		/// which can return 1.
		/// </summary>
		static readonly System.Random rng = new System.Random();
		/// <summary>In [0, 1].</summary>
		public static float value { get { return (float)rng.NextDouble(); } }
	}
}
