// A plain stand-in for the Unity engine: rotations, worked out by System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

        N.Quaternion ToNumerics() { return new N.Quaternion(x, y, z, w); }
        static Quaternion From(N.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }

        public static Quaternion operator *(Quaternion a, Quaternion b) { return From(a.ToNumerics() * b.ToNumerics()); }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            return Vector3.From(N.Vector3.Transform(v.ToNumerics(), q.ToNumerics()));
        }

        // Unity turns about z, then x, then y: the same order as yaw-pitch-roll.
        public static Quaternion Euler(float x, float y, float z)
        {
            const float rad = (float)(Math.PI / 180.0);
            return From(N.Quaternion.CreateFromYawPitchRoll(y * rad, x * rad, z * rad));
        }

        public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

        public Vector3 eulerAngles
        {
            get
            {
                Vector3 f = this * Vector3.forward, r = this * Vector3.right, u = this * Vector3.up;
                float pitch = (float)Math.Asin(Math.Clamp(-f.y, -1f, 1f)), yaw, roll;
                if (Math.Abs(f.y) > 0.9999f)
                {
                    yaw = (float)Math.Atan2(-r.z, r.x);
                    roll = 0f;
                }
                else
                {
                    yaw = (float)Math.Atan2(f.x, f.z);
                    roll = (float)Math.Atan2(r.y, u.y);
                }
                return new Vector3(Degrees(pitch), Degrees(yaw), Degrees(roll));
            }
        }

        static float Degrees(float radians)
        {
            float d = radians * (float)(180.0 / Math.PI) % 360f;
            if (d < 0f)
                d += 360f;
            return d >= 360f ? 0f : d + 0f;
        }

        public static Quaternion Inverse(Quaternion q) { return From(N.Quaternion.Inverse(q.ToNumerics())); }

        public static Quaternion LookRotation(Vector3 forward) { return LookRotation(forward, Vector3.up); }

        public static Quaternion LookRotation(Vector3 forward, Vector3 up)
        {
            if (forward == Vector3.zero)
                return identity;
            N.Matrix4x4 m = N.Matrix4x4.CreateWorld(N.Vector3.Zero, -forward.ToNumerics(), up.ToNumerics());
            return From(N.Quaternion.CreateFromRotationMatrix(m));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            return From(N.Quaternion.Slerp(a.ToNumerics(), b.ToNumerics(), Mathf.Clamp(t, 0f, 1f)));
        }
    }
}
