// A plain stand-in for the Unity engine, written from what src/ calls: vectors, turns,
// rectangles, colours and rays.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward => new Vector3(0f, 0f, 1f);
		public float magnitude => MathF.Sqrt(Dot(this, this));
		public Vector3 normalized => magnitude > 0f ? this * (1f / magnitude) : this;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static Vector3 Reflect(Vector3 inDirection, Vector3 inNormal) => inDirection - inNormal * (2f * Dot(inNormal, inDirection));

		/// <summary>
		/// Gives at most two decimals and drops trailing zeros, as in (0, 0, 4.5); Unity prints a
		/// fixed number of decimals.
		/// </summary>
		public override string ToString() => "(" + Number(x) + ", " + Number(y) + ", " + Number(z) + ")";
		internal static string Number(float f) => f.ToString("0.##", CultureInfo.InvariantCulture);
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

		// Turns the vector by this rotation.
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var u = new Vector3(q.x, q.y, q.z);
			var t = Vector3.Cross(u, v) * 2f;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	// GUI.matrix is kept and never drawn with, so the parts are kept as they are given.
	public struct Matrix4x4
	{
		public Vector3 position, scale;
		public Quaternion rotation;
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { position = pos, rotation = q, scale = s };
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;

		/// <summary>
		/// Gives bare numbers with at most two decimals; Unity labels each part, as x:, y:, width:
		/// and height:, with fixed decimals.
		/// </summary>
		public override string ToString() =>
			"(" + Vector3.Number(x) + ", " + Vector3.Number(y) + ", " + Vector3.Number(width) + ", " + Vector3.Number(height) + ")";
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red => new Color(1f, 0f, 0f, 1f);
		public static Color green => new Color(0f, 1f, 0f, 1f);
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public Collider collider;
	}
}
