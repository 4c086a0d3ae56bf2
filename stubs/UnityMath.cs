// Stand-in for the Unity engine (not the engine): the vector, rotation and rectangle maths that the scripts call.
using System;

namespace UnityEngine;

public struct Vector2
{
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
}

public struct Vector3
{
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

	public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
	public static Vector3 one { get { return new Vector3(1, 1, 1); } }
	public static Vector3 up { get { return new Vector3(0, 1, 0); } }
	public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

	public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
	/// <summary>
	/// A zero vector gives NaN components here, while Unity's normalized returns the zero vector.
	/// </summary>
	public Vector3 normalized { get { return this * (1 / magnitude); } }

	public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
}

public struct Quaternion
{
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

	public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

	// Turns about z, then x, then y, as Unity does.
	public static Quaternion Euler(float x, float y, float z) { return Axis(new Vector3(0, 1, 0), y) * Axis(new Vector3(1, 0, 0), x) * Axis(new Vector3(0, 0, 1), z); }

	static Quaternion Axis(Vector3 axis, float degrees)
	{
		double half = degrees * Math.PI / 360;
		Vector3 v = axis * (float)Math.Sin(half);
		return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
	}

	// The rotation whose z axis is forward and whose y axis lies towards up.
	public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
	{
		// A zero forward vector gives NaN here, while Unity returns the identity rotation.
		Vector3 f = forward.normalized, r = Vector3.Cross(upwards, f).normalized, u = Vector3.Cross(f, r);
		float trace = r.x + u.y + f.z;
		if (trace > 0) { float s = (float)Math.Sqrt(trace + 1) * 2; return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4); }
		if (r.x > u.y && r.x > f.z) { float s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2; return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s); }
		if (u.y > f.z) { float s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2; return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s); }
		float t = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
		return new Quaternion((f.x + r.z) / t, (f.y + u.z) / t, t / 4, (r.y - u.x) / t);
	}

	public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

	// Unit length; an all-zero quaternion gives the identity.
	internal Quaternion Normalized()
	{
		float m = (float)Math.Sqrt(x * x + y * y + z * z + w * w);
		return m == 0 ? identity : new Quaternion(x / m, y / m, z / m, w / m);
	}

	public static Quaternion operator *(Quaternion a, Quaternion b)
	{
		return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}

	public static Vector3 operator *(Quaternion q, Vector3 v)
	{
		Vector3 axis = new Vector3(q.x, q.y, q.z), t = Vector3.Cross(axis, v) * 2;
		return v + t * q.w + Vector3.Cross(axis, t);
	}
}

public struct Rect
{
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
}

public static class Mathf
{
	public static float Min(float a, float b) { return Math.Min(a, b); }
}
