// Stand-in for Unity's value types (UnityEngine): vectors, colours, rotations kept as euler angles,
// rects, rays and touches, and the attributes that the scripts carry.
using System;
using System.Globalization;

namespace UnityEngine
{
	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 zero => default;
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Distance(Vector3 a, Vector3 b) { Vector3 d = a - b; return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	public record struct Color(float r, float g, float b, float a)
	{
		public static Color white => new Color(1, 1, 1, 1);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
	}

	/// <summary>
	/// Holds euler angles only, unlike Unity's x, y, z, w form.
	/// </summary>
	public record struct Quaternion(Vector3 eulerAngles)
	{
		public static Quaternion identity => default;
	}

	public record struct Rect(float x, float y, float width, float height);

	public record struct Ray(Vector3 origin, Vector3 direction);

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public enum TouchPhase { Began, Moved, Canceled }

	public struct Touch
	{
		public Vector3 position;
		public TouchPhase phase;
	}

	public enum KeyCode { Backspace = 8, Escape = 27, N = 110, F5 = 286, F6 = 287 }

	[AttributeUsage(AttributeTargets.All)]
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	/// <summary>
	/// Does nothing here, unlike Unity, which adds the named component when one carrying this
	/// attribute is added.
	/// </summary>
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

	public class ExecuteInEditMode : Attribute { }
}
