// A plain stand-in for the Unity engine: vectors, quaternions, colours and maths, in Unity's
// left-handed axes and its Euler order (z, then x, then y, in degrees).
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float pX, float pY, float pZ) { x = pX; y = pY; z = pZ; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        internal float magnitude { get { return Mathf.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 operator +(Vector3 pA, Vector3 pB) { return new Vector3(pA.x + pB.x, pA.y + pB.y, pA.z + pB.z); }
        public static Vector3 operator -(Vector3 pA, Vector3 pB) { return new Vector3(pA.x - pB.x, pA.y - pB.y, pA.z - pB.z); }
        public static Vector3 operator *(Vector3 pA, float pB) { return new Vector3(pA.x * pB, pA.y * pB, pA.z * pB); }
        public static Vector3 operator /(Vector3 pA, float pB) { return new Vector3(pA.x / pB, pA.y / pB, pA.z / pB); }

        public static Vector3 Lerp(Vector3 pA, Vector3 pB, float pT) { return pA + (pB - pA) * Mathf.Clamp01(pT); }

        public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float pX, float pY, float pZ, float pW) { x = pX; y = pY; z = pZ; w = pW; }

        public static Quaternion operator *(Quaternion pA, Quaternion pB)
        {
            return new Quaternion(
                pA.w * pB.x + pA.x * pB.w + pA.y * pB.z - pA.z * pB.y,
                pA.w * pB.y - pA.x * pB.z + pA.y * pB.w + pA.z * pB.x,
                pA.w * pB.z + pA.x * pB.y - pA.y * pB.x + pA.z * pB.w,
                pA.w * pB.w - pA.x * pB.x - pA.y * pB.y - pA.z * pB.z);
        }

        /// <summary>Rotates the vector.</summary>
        public static Vector3 operator *(Quaternion pQ, Vector3 pV)
        {
            Quaternion result = pQ * new Quaternion(pV.x, pV.y, pV.z, 0) * pQ.Inverse();
            return new Vector3(result.x, result.y, result.z);
        }

        internal Quaternion Inverse() { return new Quaternion(-x, -y, -z, w); }

        public static Quaternion Euler(Vector3 pAngles)
        {
            Func<float, float> half = a => a * Mathf.Deg2Rad / 2;
            Quaternion qx = new Quaternion(Mathf.Sin(half(pAngles.x)), 0, 0, Mathf.Cos(half(pAngles.x)));
            Quaternion qy = new Quaternion(0, Mathf.Sin(half(pAngles.y)), 0, Mathf.Cos(half(pAngles.y)));
            Quaternion qz = new Quaternion(0, 0, Mathf.Sin(half(pAngles.z)), Mathf.Cos(half(pAngles.z)));
            return qy * qx * qz;
        }

        /// <summary>The angles that Euler turns back into this rotation, each in 0 to 360.</summary>
        public Vector3 eulerAngles
        {
            get
            {
                float m12 = 2 * (y * z - w * x);
                float ax = (float) Math.Asin(Math.Clamp(-m12, -1, 1));
                float ay, az = 0;
                if (Math.Abs(m12) < 0.99999f)
                {
                    ay = (float) Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
                    az = (float) Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
                }
                else ay = (float) Math.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z));
                Func<float, float> degrees = a => ((a * Mathf.Rad2Deg) % 360 + 360) % 360;
                return new Vector3(degrees(ax), degrees(ay), degrees(az));
            }
        }

        /// <summary>Turns the forward axis (z) toward pForward, keeping the world's up on top.</summary>
        public static Quaternion LookRotation(Vector3 pForward)
        {
            float flat = Mathf.Sqrt(pForward.x * pForward.x + pForward.z * pForward.z);
            return Euler(new Vector3((float) Math.Atan2(-pForward.y, flat), (float) Math.Atan2(pForward.x, pForward.z), 0) * Mathf.Rad2Deg);
        }

        /// <summary>Blends along the shorter way and normalises; pT is clamped to 0 to 1.</summary>
        public static Quaternion Lerp(Quaternion pA, Quaternion pB, float pT)
        {
            float t = Mathf.Clamp01(pT);
            float sign = pA.x * pB.x + pA.y * pB.y + pA.z * pB.z + pA.w * pB.w < 0 ? -1 : 1;
            Quaternion q = new Quaternion(pA.x + (sign * pB.x - pA.x) * t, pA.y + (sign * pB.y - pA.y) * t, pA.z + (sign * pB.z - pA.z) * t, pA.w + (sign * pB.w - pA.w) * t);
            float length = Mathf.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float pR, float pG, float pB, float pA) { r = pR; g = pG; b = pB; a = pA; }

        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color clear { get { return new Color(0, 0, 0, 0); } }

        public static Color Lerp(Color pA, Color pB, float pT)
        {
            float t = Mathf.Clamp01(pT);
            return new Color(pA.r + (pB.r - pA.r) * t, pA.g + (pB.g - pA.g) * t, pA.b + (pB.b - pA.b) * t, pA.a + (pB.a - pA.a) * t);
        }
    }

    public static class Mathf
    {
        public const float PI = (float) Math.PI;
        public const float Deg2Rad = PI / 180;
        public const float Rad2Deg = 180 / PI;

        public static float Pow(float pF, float pP) { return (float) Math.Pow(pF, pP); }
        public static float Sin(float pF) { return (float) Math.Sin(pF); }
        public static float Cos(float pF) { return (float) Math.Cos(pF); }
        public static float Sqrt(float pF) { return (float) Math.Sqrt(pF); }
        public static float Clamp01(float pF) { return Math.Clamp(pF, 0, 1); }
    }

    public static class Random
    {
        static System.Random _Random = new System.Random();

        /// <summary>A point picked evenly on the sphere of radius 1.</summary>
        public static Vector3 onUnitSphere
        {
            get
            {
                float z = (float) (_Random.NextDouble() * 2 - 1);
                float angle = (float) (_Random.NextDouble() * 2 * Math.PI);
                float r = Mathf.Sqrt(1 - z * z);
                return new Vector3(r * Mathf.Cos(angle), r * Mathf.Sin(angle), z);
            }
        }
    }
}
