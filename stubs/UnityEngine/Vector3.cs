// A plain stand-in for Unity's engine, not the engine: UnityEngine.Vector3 with the members AnyIK calls.
using N = System.Numerics;

namespace UnityEngine
{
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
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public float sqrMagnitude { get { return x * x + y * y + z * z; } }
        public float magnitude { get { return Mathf.Sqrt(sqrMagnitude); } }
        public Vector3 normalized { get { float length = magnitude; return length > 1E-05f ? this * (1f / length) : zero; } }

        public void Normalize()
        {
            this = normalized;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (a - b).magnitude;
        }

        //Angle in degrees between two directions
        public static float Angle(Vector3 from, Vector3 to)
        {
            float lengths = Mathf.Sqrt(from.sqrMagnitude * to.sqrMagnitude);
            if (lengths < 1E-15f) return 0f;
            return (float)System.Math.Acos(Mathf.Clamp(N.Vector3.Dot(from.ToNumerics(), to.ToNumerics()) / lengths, -1f, 1f)) * Mathf.Rad2Deg;
        }

        //Turns current toward target by at most maxRadiansDelta (away from it when negative) and changes its length by at most maxMagnitudeDelta
        public static Vector3 RotateTowards(Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta)
        {
            N.Vector3 from = current.normalized.ToNumerics();
            N.Vector3 to = target.normalized.ToNumerics();
            float angle = (float)System.Math.Acos(Mathf.Clamp(N.Vector3.Dot(from, to), -1f, 1f));
            N.Vector3 axis = N.Vector3.Cross(from, to);
            if (axis.LengthSquared() < 1E-12f) axis = N.Vector3.Cross(from, System.Math.Abs(from.X) < 0.9f ? N.Vector3.UnitX : N.Vector3.UnitY);
            N.Quaternion turn = N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), Mathf.Clamp(maxRadiansDelta, angle - (float)System.Math.PI, angle));
            float length = current.magnitude + Mathf.Clamp(target.magnitude - current.magnitude, -maxMagnitudeDelta, maxMagnitudeDelta);
            return FromNumerics(N.Vector3.Transform(from, turn)) * length;
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F3}, {1:F3}, {2:F3})", x, y, z);
        }

        internal N.Vector3 ToNumerics()
        {
            return new N.Vector3(x, y, z);
        }

        internal static Vector3 FromNumerics(N.Vector3 v)
        {
            return new Vector3(v.X, v.Y, v.Z);
        }
    }
}
