// A plain stand-in for Unity's engine, not the engine: UnityEngine.Quaternion with the members AnyIK calls.
// The math is handed on to System.Numerics; angles are in degrees, Euler applies Z, then X, then Y.
using N = System.Numerics;

namespace UnityEngine
{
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

        public static Quaternion Euler(Vector3 euler)
        {
            return FromNumerics(N.Quaternion.CreateFromYawPitchRoll(euler.y * Mathf.Deg2Rad, euler.x * Mathf.Deg2Rad, euler.z * Mathf.Deg2Rad));
        }

        //The rotation that turns the direction fromDirection into toDirection
        public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
        {
            N.Vector3 from = fromDirection.normalized.ToNumerics();
            N.Vector3 to = toDirection.normalized.ToNumerics();
            if (from == N.Vector3.Zero || to == N.Vector3.Zero) return identity;

            float dot = N.Vector3.Dot(from, to);
            if (dot < -0.999999f)
            {
                N.Vector3 axis = N.Vector3.Cross(from, System.Math.Abs(from.X) < 0.9f ? N.Vector3.UnitX : N.Vector3.UnitY);
                return FromNumerics(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), (float)System.Math.PI));
            }
            return FromNumerics(N.Quaternion.Normalize(new N.Quaternion(N.Vector3.Cross(from, to), 1f + dot)));
        }

        //Angle in degrees between two rotations
        public static float Angle(Quaternion a, Quaternion b)
        {
            float dot = System.Math.Min(System.Math.Abs(N.Quaternion.Dot(a.ToNumerics(), b.ToNumerics())), 1f);
            return dot > 1f - 1E-06f ? 0f : (float)System.Math.Acos(dot) * 2f * Mathf.Rad2Deg;
        }

        public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
        {
            float angle = Angle(from, to);
            if (angle == 0f) return to;
            return FromNumerics(N.Quaternion.Slerp(from.ToNumerics(), to.ToNumerics(), System.Math.Min(1f, maxDegreesDelta / angle)));
        }

        //Takes the shorter way and returns a normalised rotation
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            return FromNumerics(N.Quaternion.Lerp(a.ToNumerics(), b.ToNumerics(), Mathf.Clamp(t, 0f, 1f)));
        }

        //The conjugate: rotations are taken to be of unit length
        public static Quaternion Inverse(Quaternion rotation)
        {
            return FromNumerics(N.Quaternion.Conjugate(rotation.ToNumerics()));
        }

        public static Quaternion operator *(Quaternion lhs, Quaternion rhs)
        {
            return FromNumerics(lhs.ToNumerics() * rhs.ToNumerics());
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            return Vector3.FromNumerics(N.Vector3.Transform(point.ToNumerics(), rotation.ToNumerics()));
        }

        internal N.Quaternion ToNumerics()
        {
            return new N.Quaternion(x, y, z, w);
        }

        internal static Quaternion FromNumerics(N.Quaternion q)
        {
            return new Quaternion(q.X, q.Y, q.Z, q.W);
        }
    }
}
