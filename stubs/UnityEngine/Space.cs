// A plain stand-in for the Unity engine, not Unity itself: vectors, rotations, the camera and
// raycasts, handing the math on to System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180;
		public const float Rad2Deg = 180 / MathF.PI;
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
		internal N.Vector3 n => new N.Vector3(x, y, z);

		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.n + b.n);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.n - b.n);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.n * d);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
	}

	public struct Quaternion
	{
		internal N.Quaternion q;
		internal Quaternion(N.Quaternion q) { this.q = q; }

		public static Quaternion identity => new Quaternion(N.Quaternion.Identity);
		internal static Quaternion axis_angle(Vector3 axis, float radians) => new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.n), radians));

		// Turns z degrees about z, then x about x, then y about y.
		public static Quaternion Euler(float x, float y, float z) => new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));

		public static float Angle(Quaternion a, Quaternion b) => 2 * MathF.Acos(Math.Min(Math.Abs(N.Quaternion.Dot(a.q, b.q)), 1)) * Mathf.Rad2Deg;

		public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
		{
			float angle = Angle(from, to);
			return angle == 0 ? to : new Quaternion(N.Quaternion.Slerp(from.q, to.q, Math.Min(1, maxDegreesDelta / angle)));
		}

		public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
		{
			N.Vector3 a = N.Vector3.Normalize(fromDirection.n), b = N.Vector3.Normalize(toDirection.n);
			N.Vector3 axis = N.Vector3.Cross(a, b);
			if (axis.LengthSquared() < 1e-12f) axis = N.Vector3.Cross(a, Math.Abs(a.X) < 0.9f ? N.Vector3.UnitX : N.Vector3.UnitY);
			return axis_angle(new Vector3(axis), MathF.Acos(Math.Clamp(N.Vector3.Dot(a, b), -1, 1)));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
		public static Vector3 operator *(Quaternion rotation, Vector3 point) => new Vector3(N.Vector3.Transform(point.n, rotation.q));
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
	}

	// A flat collider: the plane through its object, with the object's up as its normal.
	public class Collider : Component { }

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			// Each live collider counts as an endless plane, so hits can land far outside any
			// object; Unity tests the collider's actual shape.
			foreach (Collider c in Object.FindObjectsOfType(typeof(Collider)))
			{
				Vector3 normal = c.transform.rotation * Vector3.up;
				float facing = N.Vector3.Dot(ray.direction.n, normal.n);
				float distance = N.Vector3.Dot((c.transform.position - ray.origin).n, normal.n) / facing;
				if (facing != 0 && distance > 0 && distance < nearest)
				{
					nearest = distance;
					hitInfo.point = ray.origin + ray.direction * distance;
					hitInfo.normal = normal;
				}
			}
			return nearest < float.MaxValue;
		}
	}

	// A perspective camera over the whole screen.
	public class Camera : Component
	{
		public float fieldOfView = 60;

		public static Camera main => Array.Find(GameObject.FindGameObjectsWithTag("MainCamera"), o => o.GetComponent<Camera>() != null)?.GetComponent<Camera>();

		public Ray ScreenPointToRay(Vector3 pos)
		{
			float half = MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			N.Vector3 view = new N.Vector3((2 * pos.x / Screen.width - 1) * half * Screen.width / Screen.height, (2 * pos.y / Screen.height - 1) * half, 1);
			// The ray starts at the camera's own position; Unity starts it on the near clipping
			// plane.
			return new Ray { origin = transform.position, direction = transform.rotation * new Vector3(N.Vector3.Normalize(view)) };
		}
	}
}
