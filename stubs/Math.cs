// Stand-in for the Unity engine: vectors, rotations, rectangles and the maths helpers that the
// game's scripts call.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static float Distance(Vector2 a, Vector2 b)
		{
			return ((Vector3)a - (Vector3)b).magnitude;
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}

		public override string ToString()
		{
			return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ")";
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }

		public float magnitude { get { return Mathf.Sqrt(x * x + y * y + z * z); } }

		public float this[int axis]
		{
			// Any index other than 0 or 1 reads or writes z here, where Unity throws for an index
			// outside 0 to 2.
			get { return axis == 0 ? x : axis == 1 ? y : z; }
			set { if (axis == 0) x = value; else if (axis == 1) y = value; else z = value; }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator /(Vector3 a, float d)
		{
			return new Vector3(a.x / d, a.y / d, a.z / d);
		}

		// Equal when closer than 1e-5, as in Unity.
		public static bool operator ==(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude < 1e-5f;
		}

		public static bool operator !=(Vector3 a, Vector3 b)
		{
			return !(a == b);
		}

		public override string ToString()
		{
			return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")";
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// Degrees, applied about z, then x, then y, as in Unity.
		public Vector3 eulerAngles
		{
			get
			{
				Vector3 angles = new Vector3(
					Mathf.Asin(Mathf.Clamp(2 * (w * x - y * z), -1, 1)),
					Mathf.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y)),
					Mathf.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))) * (180 / Mathf.PI);
				for (int axis = 0; axis < 3; axis++)
					angles[axis] = (angles[axis] + 360) % 360;
				return angles;
			}
			set
			{
				Vector3 half = value * (Mathf.PI / 360);
				this = new Quaternion(0, Mathf.Sin(half.y), 0, Mathf.Cos(half.y))
					* new Quaternion(Mathf.Sin(half.x), 0, 0, Mathf.Cos(half.x))
					* new Quaternion(0, 0, Mathf.Sin(half.z), Mathf.Cos(half.z));
			}
		}

		public static Quaternion Inverse(Quaternion q)
		{
			float norm = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
			return new Quaternion(-q.x / norm, -q.y / norm, -q.z / norm, q.w / norm);
		}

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
			Quaternion turned = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(turned.x, turned.y, turned.z);
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class Mathf
	{
		public const float PI = (float)System.Math.PI;

		public static float Abs(float f) { return System.Math.Abs(f); }
		public static float Sqrt(float f) { return (float)System.Math.Sqrt(f); }
		public static float Sin(float f) { return (float)System.Math.Sin(f); }
		public static float Cos(float f) { return (float)System.Math.Cos(f); }
		public static float Asin(float f) { return (float)System.Math.Asin(f); }
		public static float Atan2(float y, float x) { return (float)System.Math.Atan2(y, x); }
		public static float Min(float a, float b) { return System.Math.Min(a, b); }
		public static float Max(float a, float b) { return System.Math.Max(a, b); }
		/// <summary>
		/// System.Math.Clamp throws when min is greater than max, where Unity's Mathf.Clamp returns
		/// a value without throwing.
		/// </summary>
		public static float Clamp(float value, float min, float max) { return System.Math.Clamp(value, min, max); }
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		// The upper bound is left out for ints and kept in for floats, as in Unity.
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)generator.NextDouble() * (max - min);
		}
	}
}
