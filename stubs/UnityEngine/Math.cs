// Stand-in for Unity's math and physics types: vectors, rotations (Unity's left-handed axes, Euler
// order Z, X, Y), Mathf, Random, and Physics.Raycast against box colliders.
using System;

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

		public static Vector2 operator * (Vector2 a, float d)
		{
			return new Vector2 (a.x * d, a.y * d);
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y, 0);
		}

		public static implicit operator Vector2 (Vector3 v)
		{
			return new Vector2 (v.x, v.y);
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
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }

		public static float Distance (Vector3 a, Vector3 b)
		{
			return Mathf.Sqrt ((a - b).sqrMagnitude);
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
	}

	public struct Quaternion
	{
		internal float x, y, z, w;

		Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		public static Quaternion Euler (float x, float y, float z)
		{
			float r = Mathf.Deg2Rad / 2;
			Quaternion qx = new Quaternion (Mathf.Sin (x * r), 0, 0, Mathf.Cos (x * r));
			Quaternion qy = new Quaternion (0, Mathf.Sin (y * r), 0, Mathf.Cos (y * r));
			Quaternion qz = new Quaternion (0, 0, Mathf.Sin (z * r), Mathf.Cos (z * r));
			return qy * qx * qz;
		}

		internal static Quaternion Inverse (Quaternion q)
		{
			return new Quaternion (-q.x, -q.y, -q.z, q.w);
		}

		public Vector3 eulerAngles {
			get {
				float m02 = 2 * (x * z + w * y), m12 = 2 * (y * z - w * x), m22 = 1 - 2 * (x * x + y * y);
				float m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
				return new Vector3 (Degrees (Mathf.Asin (Mathf.Clamp (-m12, -1, 1))), Degrees (Mathf.Atan2 (m02, m22)), Degrees (Mathf.Atan2 (m10, m11)));
			}
		}

		static float Degrees (float radians)
		{
			// Angles are rounded to four decimal places here, unlike Unity, which returns them
			// unrounded; as in Unity, negative angles are wrapped into 0 to 360.
			float d = (float)Math.Round (radians * Mathf.Rad2Deg, 4);
			return d < 0 ? d + 360 : d;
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
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Cross (u, v) * 2;
			return v + t * q.w + Cross (u, t);
		}

		static Vector3 Cross (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public struct Color
	{
		/// <summary>
		/// Color.red gives a color with no channels here, unlike Unity, where it is opaque red (1,
		/// 0, 0, 1).
		/// </summary>
		public static Color red { get { return new Color (); } }
	}

	public static class Mathf
	{
		internal const float Deg2Rad = (float)Math.PI / 180, Rad2Deg = 180 / (float)Math.PI;

		internal static float Sqrt (float f) { return (float)Math.Sqrt (f); }
		internal static float Sin (float f) { return (float)Math.Sin (f); }
		internal static float Cos (float f) { return (float)Math.Cos (f); }
		internal static float Asin (float f) { return (float)Math.Asin (f); }
		internal static float Atan2 (float y, float x) { return (float)Math.Atan2 (y, x); }

		public static float Floor (float f)
		{
			return (float)Math.Floor (f);
		}

		// Halves round to the even number, as in Unity.
		public static int RoundToInt (float f)
		{
			return (int)Math.Round (f);
		}

		public static float Clamp (float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		// A critically damped spring toward target over about smoothTime seconds of game time.
		public static float SmoothDamp (float current, float target, ref float currentVelocity, float smoothTime)
		{
			float omega = 2 / Math.Max (0.0001f, smoothTime);
			float dt = Time.deltaTime;
			float k = omega * dt;
			float decay = 1 / (1 + k + 0.48f * k * k + 0.235f * k * k * k);
			// Unlike Unity's SmoothDamp, this one has no maximum speed and no check that stops it
			// from overshooting the target.
			float change = current - target;
			float temp = (currentVelocity + omega * change) * dt;
			currentVelocity = (currentVelocity - omega * temp) * decay;
			return target + (change + temp) * decay;
		}
	}

	public static class Random
	{
		internal static System.Random source = new System.Random ();

		public static int Range (int min, int max)
		{
			return max <= min ? min : source.Next (min, max);
		}

		public static float Range (float min, float max)
		{
			// The upper bound is never returned, since NextDouble stays below 1, unlike Unity,
			// whose float Range includes max.
			return min + (float)source.NextDouble () * (max - min);
		}

		public static Vector3 insideUnitSphere {
			get {
				while (true) {
					Vector3 v = new Vector3 (Range (-1f, 1f), Range (-1f, 1f), Range (-1f, 1f));
					if (v.sqrMagnitude <= 1)
						return v;
				}
			}
		}
	}

	public struct Ray
	{
		internal Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		/// <summary>
		/// This is always the collider's transform, unlike Unity, which gives the transform of the
		/// attached rigidbody when there is one.
		/// </summary>
		public Transform transform { get { return collider.transform; } }
		public Vector3 point { get; internal set; }
		internal float distance;
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			return Raycast (ray.origin, ray.direction, out hitInfo);
		}

		// The nearest box collider of an active object along the ray; a box is the object's
		// position and scale, unrotated.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit ();
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
			foreach (GameObject go in EngineHost.Objects ()) {
				Collider c = go.GetComponent<Collider> ();
				if (c == null || !go.activeInHierarchy)
					continue;
				Vector3 p = go.transform.position, s = go.transform.localScale;
				float[] lo = { p.x - Math.Abs (s.x) / 2, p.y - Math.Abs (s.y) / 2, p.z - Math.Abs (s.z) / 2 };
				float[] hi = { p.x + Math.Abs (s.x) / 2, p.y + Math.Abs (s.y) / 2, p.z + Math.Abs (s.z) / 2 };
				// Because near starts at 0, a ray that starts inside a box hits it at its origin,
				// unlike Unity, whose raycasts skip colliders the ray starts inside.
				float near = 0, far = float.MaxValue;
				for (int i = 0; i < 3 && near <= far; i++) {
					if (Math.Abs (d [i]) < 1e-9f) {
						if (o [i] < lo [i] || o [i] > hi [i])
							near = float.MaxValue;
						continue;
					}
					float t1 = (lo [i] - o [i]) / d [i], t2 = (hi [i] - o [i]) / d [i];
					near = Math.Max (near, Math.Min (t1, t2));
					far = Math.Min (far, Math.Max (t1, t2));
				}
				if (near <= far && (hitInfo.collider == null || near < hitInfo.distance)) {
					hitInfo.collider = c;
					hitInfo.distance = near;
					hitInfo.point = origin + direction * near;
				}
			}
			return hitInfo.collider != null;
		}
	}
}
