// Stand-in for Unity's math types (Vector2, Vector3, Quaternion, Mathf, Random): the members the
// scripts call, with the arithmetic handed on to System.Numerics.
using SN = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal Vector3(SN.Vector3 v) : this(v.X, v.Y, v.Z) { }
		internal SN.Vector3 N => new SN.Vector3(x, y, z);

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 right => new Vector3(1, 0, 0);

		public float magnitude => N.Length();
		public float sqrMagnitude => N.LengthSquared();
		public Vector3 normalized => magnitude > 1e-5f ? new Vector3(SN.Vector3.Normalize(N)) : zero;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.N + b.N);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.N - b.N);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.N * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.N / d);

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(SN.Vector3.Lerp(a.N, b.N, Mathf.Clamp01(t)));
		public static float Distance(Vector3 a, Vector3 b) => SN.Vector3.Distance(a.N, b.N);
		public static float Dot(Vector3 a, Vector3 b) => SN.Vector3.Dot(a.N, b.N);

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			if (m <= maxDistanceDelta || m == 0f) return target;
			return current + d / m * maxDistanceDelta;
		}

		public static float Angle(Vector3 from, Vector3 to)
		{
			float m = from.magnitude * to.magnitude;
			if (m < 1e-10f) return 0f;
			return (float)(System.Math.Acos(Mathf.Clamp(Dot(from, to) / m, -1f, 1f)) * 180.0 / System.Math.PI);
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public float sqrMagnitude => x * x + y * y;
		public float magnitude => (float)System.Math.Sqrt(sqrMagnitude);
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		internal Quaternion(SN.Quaternion q) : this(q.X, q.Y, q.Z, q.W) { }
		internal SN.Quaternion N => new SN.Quaternion(x, y, z, w);
		const float Deg = (float)(System.Math.PI / 180.0);

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		/// <summary>Unity's order: z, then x, then y, which is System.Numerics' roll, pitch, yaw.</summary>
		public static Quaternion Euler(float x, float y, float z) => new Quaternion(SN.Quaternion.CreateFromYawPitchRoll(y * Deg, x * Deg, z * Deg));
		public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
		public static Quaternion Inverse(Quaternion q) => new Quaternion(SN.Quaternion.Inverse(q.N));

		public Vector3 eulerAngles
		{
			get
			{
				double ex = System.Math.Asin(System.Math.Clamp(2.0 * (w * x - y * z), -1.0, 1.0));
				double ey = System.Math.Atan2(2.0 * (w * y + x * z), 1.0 - 2.0 * (x * x + y * y));
				double ez = System.Math.Atan2(2.0 * (w * z + x * y), 1.0 - 2.0 * (x * x + z * z));
				return new Vector3(Wrap(ex), Wrap(ey), Wrap(ez));
			}
			set { this = Euler(value); }
		}
		static float Wrap(double rad)
		{
			double d = rad * 180.0 / System.Math.PI % 360.0;
			if (d < 0) d += 360.0;
			if (d > 359.999) d = 0;
			return (float)d;
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(SN.Quaternion.Concatenate(b.N, a.N));
		public static Vector3 operator *(Quaternion q, Vector3 v) => new Vector3(SN.Vector3.Transform(v.N, q.N));

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => new Quaternion(SN.Quaternion.Lerp(a.N, b.N, Mathf.Clamp01(t)));
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion(SN.Quaternion.Slerp(a.N, b.N, Mathf.Clamp01(t)));
	}

	public static class Mathf
	{
		public static float Sign(float f) => f >= 0f ? 1f : -1f;
		public static float Abs(float f) => System.Math.Abs(f);
		public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
		public static float Clamp01(float v) => Clamp(v, 0f, 1f);
		public static float MoveTowards(float current, float target, float maxDelta)
		{
			if (Abs(target - current) <= maxDelta) return target;
			return current + Sign(target - current) * maxDelta;
		}
	}

	public static class Random
	{
		static System.Random rng = new System.Random();
		/// <summary>Seeds the generator, as Unity 3's Random.seed does.</summary>
		public static int seed { set { rng = new System.Random(value); } }
		/// <summary>A whole number from min up to, but not including, max.</summary>
		public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
		/// <summary>
		/// Gives a number from 0 up to but not including 1, since it comes from System.Random's
		/// NextDouble; Unity's Random.value can also return 1.
		/// </summary>
		public static float value => (float)rng.NextDouble();
	}
}
