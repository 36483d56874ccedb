// Stand-in for the Unity engine's Vector3.
namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }

		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }

		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }

		public float magnitude {
			get { return (float)System.Math.Sqrt (x * x + y * y + z * z); }
		}

		public Vector3 normalized {
			// Only a zero length gives zero here, while Unity returns zero for any length up to
			// 1e-5.
			get { return magnitude > 0 ? this / magnitude : zero; }
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			return new Vector3 (Mathf.Lerp (a.x, b.x, t), Mathf.Lerp (a.y, b.y, t), Mathf.Lerp (a.z, b.z, t));
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 gap = target - current;
			return gap.magnitude <= maxDistanceDelta ? target : current + gap.normalized * maxDistanceDelta;
		}

		/// <summary>
		/// Cross is internal in this stub, while Unity's Vector3.Cross is public.
		/// </summary>
		internal static Vector3 Cross (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static Vector3 operator * (float d, Vector3 a) { return a * d; }

		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }

		public override string ToString ()
		{
			return string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}
}
