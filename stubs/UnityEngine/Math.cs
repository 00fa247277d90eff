// Stand-in for the Unity engine (not Unity's code): vectors, rotations, colours, curves and the
// small math helpers that the game's scripts call.
using System;
using System.Globalization;
using System.Linq;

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

		public static Vector2 zero { get { return new Vector2 (0, 0); } }

		public float sqrMagnitude { get { return x * x + y * y; } }

		public static Vector2 operator + (Vector2 a, Vector2 b)
		{
			return new Vector2 (a.x + b.x, a.y + b.y);
		}

		public static Vector2 operator - (Vector2 a, Vector2 b)
		{
			return new Vector2 (a.x - b.x, a.y - b.y);
		}

		public static bool operator == (Vector2 a, Vector2 b)
		{
			return (a - b).sqrMagnitude < 1e-10f;
		}

		public static bool operator != (Vector2 a, Vector2 b)
		{
			return !(a == b);
		}

		public override bool Equals (object o)
		{
			return o is Vector2 && this == (Vector2)o;
		}

		public override int GetHashCode ()
		{
			return x.GetHashCode () ^ y.GetHashCode () << 2;
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y, 0);
		}

		public static implicit operator Vector2 (Vector3 v)
		{
			return new Vector2 (v.x, v.y);
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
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

		public Vector3 (float x, float y) : this (x, y, 0)
		{
		}

		/// <summary>
		/// Any index other than 0 or 1 gives z, and there is no setter. Unity throws
		/// IndexOutOfRangeException for an index outside 0 to 2, and its indexer can also write a
		/// component.
		/// </summary>
		public float this [int i] {
			get { return i == 0 ? x : i == 1 ? y : z; }
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }

		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }

		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }

		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }

		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }

		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		public static float Distance (Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static float Dot (Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 Cross (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static Vector3 Scale (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z);
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01 (t);
			return a + (b - a) * t;
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			if (m <= maxDistanceDelta || m == 0f)
				return target;
			return current + d / m * maxDistanceDelta;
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

		public static Vector3 operator / (Vector3 a, float d)
		{
			return new Vector3 (a.x / d, a.y / d, a.z / d);
		}

		public static bool operator == (Vector3 a, Vector3 b)
		{
			return (a - b).sqrMagnitude < 1e-10f;
		}

		public static bool operator != (Vector3 a, Vector3 b)
		{
			return !(a == b);
		}

		public override bool Equals (object o)
		{
			return o is Vector3 && this == (Vector3)o;
		}

		public override int GetHashCode ()
		{
			return x.GetHashCode () ^ y.GetHashCode () << 2 ^ z.GetHashCode () >> 2;
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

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

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		static Quaternion From (System.Numerics.Quaternion q)
		{
			return new Quaternion (q.X, q.Y, q.Z, q.W);
		}

		System.Numerics.Quaternion N { get { return new System.Numerics.Quaternion (x, y, z, w); } }

		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			var a = System.Numerics.Vector3.Normalize (new System.Numerics.Vector3 (axis.x, axis.y, axis.z));
			return From (System.Numerics.Quaternion.CreateFromAxisAngle (a, angle * Mathf.Deg2Rad));
		}

		// Unity's order: Z first, then X, then Y.
		public static Quaternion Euler (float ex, float ey, float ez)
		{
			return AngleAxis (ey, Vector3.up) * AngleAxis (ex, Vector3.right) * AngleAxis (ez, Vector3.forward);
		}

		public static Quaternion Euler (Vector3 e)
		{
			return Euler (e.x, e.y, e.z);
		}

		public Vector3 eulerAngles {
			get {
				double qx = x, qy = y, qz = z, qw = w;
				double m02 = 2 * (qx * qz + qw * qy), m22 = 1 - 2 * (qx * qx + qy * qy);
				double m12 = 2 * (qy * qz - qw * qx), m10 = 2 * (qx * qy + qw * qz), m11 = 1 - 2 * (qx * qx + qz * qz);
				double ax = Math.Asin (Math.Max (-1, Math.Min (1, -m12))), ay, az;
				if (Math.Abs (m12) < 0.99999) {
					ay = Math.Atan2 (m02, m22);
					az = Math.Atan2 (m10, m11);
				} else {
					double m00 = 1 - 2 * (qy * qy + qz * qz), m20 = 2 * (qx * qz - qw * qy);
					ay = Math.Atan2 (-m20, m00);
					az = 0;
				}
				return new Vector3 (Wrap (ax), Wrap (ay), Wrap (az));
			}
		}

		static float Wrap (double rad)
		{
			double d = Math.Round (rad * 180.0 / Math.PI, 4) % 360.0;
			return (float)(d < 0 ? d + 360.0 : d);
		}

		public static Quaternion Inverse (Quaternion q)
		{
			return From (System.Numerics.Quaternion.Inverse (q.N));
		}

		public static Quaternion LookRotation (Vector3 forward)
		{
			return LookRotation (forward, Vector3.up);
		}

		public static Quaternion LookRotation (Vector3 forward, Vector3 up)
		{
			Vector3 f = forward.normalized;
			if (f == Vector3.zero)
				return identity;
			Vector3 r = Vector3.Cross (up, f).normalized;
			if (r == Vector3.zero)
				r = Vector3.Cross (Vector3.forward, f).normalized;
			Vector3 u = Vector3.Cross (f, r);
			var m = new System.Numerics.Matrix4x4 (r.x, r.y, r.z, 0, u.x, u.y, u.z, 0, f.x, f.y, f.z, 0, 0, 0, 0, 1);
			return From (System.Numerics.Quaternion.Normalize (System.Numerics.Quaternion.CreateFromRotationMatrix (m)));
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			return From (System.Numerics.Quaternion.Slerp (a.N, b.N, Mathf.Clamp01 (t)));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return From (System.Numerics.Quaternion.Concatenate (b.N, a.N));
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			var r = System.Numerics.Vector3.Transform (new System.Numerics.Vector3 (v.x, v.y, v.z), q.N);
			return new Vector3 (r.X, r.Y, r.Z);
		}
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;

		public static float Abs (float f)
		{
			return Math.Abs (f);
		}

		public static float Round (float f)
		{
			return (float)Math.Round (f);
		}

		public static float Ceil (float f)
		{
			return (float)Math.Ceiling (f);
		}

		public static float Clamp01 (float f)
		{
			return f < 0 ? 0 : f > 1 ? 1 : f;
		}

		public static float Clamp (float f, float min, float max)
		{
			return f < min ? min : f > max ? max : f;
		}

	}

	public static class Random
	{
		/// <summary>
		/// The seed is always 1, so every run draws the same sequence. Unity's generator starts
		/// from a seed that varies between runs.
		/// </summary>
		internal static System.Random rng = new System.Random (1);

		public static int Range (int min, int max)
		{
			return max <= min ? min : rng.Next (min, max);
		}

		public static float Range (float min, float max)
		{
			// NextDouble stays below 1, so max itself is never returned. Unity's float Range can
			// return max.
			return min + (float)rng.NextDouble () * (max - min);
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

		public static Color white { get { return new Color (1, 1, 1, 1); } }

		public static Color black { get { return new Color (0, 0, 0, 1); } }

		public static Color red { get { return new Color (1, 0, 0, 1); } }

		public static Color yellow { get { return new Color (1, 0.92156863f, 0.015686275f, 1); } }

		public static Color Lerp (Color a, Color b, float t)
		{
			t = Mathf.Clamp01 (t);
			return new Color (a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		public static bool operator == (Color a, Color b)
		{
			return Math.Abs (a.r - b.r) < 1e-5f && Math.Abs (a.g - b.g) < 1e-5f && Math.Abs (a.b - b.b) < 1e-5f && Math.Abs (a.a - b.a) < 1e-5f;
		}

		public static bool operator != (Color a, Color b)
		{
			return !(a == b);
		}

		public override bool Equals (object o)
		{
			return o is Color && this == (Color)o;
		}

		public override int GetHashCode ()
		{
			return r.GetHashCode () ^ g.GetHashCode () ^ b.GetHashCode () ^ a.GetHashCode ();
		}

		public static implicit operator Color (Color32 c)
		{
			return new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32 (byte r, byte g, byte b, byte a)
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
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}

		public Vector3 GetPoint (float distance)
		{
			return origin + direction * distance;
		}
	}

	public struct Plane
	{
		public Vector3 normal;
		public float distance;

		public Plane (Vector3 inNormal, Vector3 inPoint)
		{
			normal = inNormal.normalized;
			distance = -Vector3.Dot (normal, inPoint);
		}

		public bool Raycast (Ray ray, out float enter)
		{
			float d = Vector3.Dot (ray.direction, normal);
			if (Math.Abs (d) < 1e-6f) {
				enter = 0;
				return false;
			}
			enter = -(Vector3.Dot (ray.origin, normal) + distance) / d;
			return enter > 0;
		}
	}

	public struct Bounds
	{
		public Vector3 center, size;

		public Bounds (Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}

		public Vector3 extents { get { return size * 0.5f; } }

		public Vector3 min { get { return center - extents; } }

		public Vector3 max { get { return center + extents; } }

		public bool Intersects (Bounds o)
		{
			return min.x <= o.max.x && max.x >= o.min.x && min.y <= o.max.y && max.y >= o.min.y && min.z <= o.max.z && max.z >= o.min.z;
		}

		// Slab test: the distance along the ray to the box, 0 from inside.
		public bool IntersectRay (Ray ray, out float distance)
		{
			float tmin = 0, tmax = float.MaxValue;
			distance = 0;
			for (int i = 0; i < 3; i++) {
				float o = ray.origin [i], d = ray.direction [i], lo = min [i], hi = max [i];
				if (Math.Abs (d) < 1e-8f) {
					if (o < lo || o > hi)
						return false;
					continue;
				}
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				tmin = Math.Max (tmin, Math.Min (t1, t2));
				tmax = Math.Min (tmax, Math.Max (t1, t2));
				if (tmin > tmax)
					return false;
			}
			distance = tmin;
			return true;
		}
	}

	public struct Keyframe
	{
		public float time, value;

		public Keyframe (float time, float value)
		{
			this.time = time;
			this.value = value;
		}
	}

	[Serializable]
	public class AnimationCurve
	{
		Keyframe[] frames;

		public AnimationCurve (params Keyframe[] keys)
		{
			this.keys = keys;
		}

		public Keyframe[] keys {
			get { return (Keyframe[])frames.Clone (); }
			set { frames = value.OrderBy (k => k.time).ToArray (); }
		}

		// Cubic Hermite between the two keys around t (flat tangents), clamped outside them.
		public float Evaluate (float t)
		{
			if (frames.Length == 0)
				return 0;
			if (t <= frames [0].time)
				return frames [0].value;
			if (t >= frames [frames.Length - 1].time)
				return frames [frames.Length - 1].value;
			int i = 0;
			while (t > frames [i + 1].time)
				i++;
			Keyframe k0 = frames [i], k1 = frames [i + 1];
			float s = (t - k0.time) / (k1.time - k0.time), s2 = s * s, s3 = s2 * s;
			return (2 * s3 - 3 * s2 + 1) * k0.value + (-2 * s3 + 3 * s2) * k1.value;
		}
	}
}
