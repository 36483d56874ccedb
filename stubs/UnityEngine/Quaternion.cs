// Stand-in for the Unity engine's Quaternion, computed with System.Numerics. Euler angles are in
// degrees and applied z, then x, then y, as in Unity.
using N = System.Numerics;

namespace UnityEngine
{
	public struct Quaternion
	{
		private const float Rad = (float)(System.Math.PI / 180.0);
		private N.Quaternion q;

		private Quaternion (N.Quaternion q)
		{
			this.q = q;
		}

		public static Quaternion identity {
			get { return new Quaternion (N.Quaternion.Identity); }
		}

		public static Quaternion Euler (float x, float y, float z)
		{
			return new Quaternion (N.Quaternion.CreateFromYawPitchRoll (y * Rad, x * Rad, z * Rad));
		}

		public Vector3 eulerAngles {
			get {
				Vector3 f = this * Vector3.forward;
				Vector3 r = this * new Vector3 (1, 0, 0);
				Vector3 u = this * Vector3.up;
				float x = (float)System.Math.Asin (System.Math.Clamp (-f.y, -1f, 1f));
				float y = (float)System.Math.Atan2 (f.x, f.z);
				float z = (float)System.Math.Atan2 (r.y, u.y);
				return new Vector3 (Degrees (x), Degrees (y), Degrees (z));
			}
		}

		private static float Degrees (float radians)
		{
			float d = radians / Rad % 360f;
			return d < 0 ? d + 360f : d;
		}

		internal static Quaternion LookRotation (Vector3 forward, Vector3 upwards)
		{
			Vector3 z = forward.normalized;
			Vector3 x = Vector3.Cross (upwards, z).normalized;
			Vector3 y = Vector3.Cross (z, x);
			N.Matrix4x4 m = new N.Matrix4x4 (x.x, x.y, x.z, 0, y.x, y.y, y.z, 0, z.x, z.y, z.z, 0, 0, 0, 0, 1);
			return new Quaternion (N.Quaternion.CreateFromRotationMatrix (m));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (a.q * b.q);
		}

		public static Vector3 operator * (Quaternion rotation, Vector3 point)
		{
			N.Vector3 v = N.Vector3.Transform (new N.Vector3 (point.x, point.y, point.z), rotation.q);
			return new Vector3 (v.X, v.Y, v.Z);
		}
	}
}
