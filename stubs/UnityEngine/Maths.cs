// Stand-in of the Unity engine (not Unity's code): vectors, angles and random numbers, written from
// what the game's scripts call. A 2D game: a rotation is its angle about z.
using System.Globalization;
using M = System.MathF;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 zero => new Vector2(0, 0);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00})", x, y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y) : this(x, y, 0) { }
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);

        /// <summary>
        /// Private here, unlike Unity, where magnitude is a public property.
        /// </summary>
        float magnitude => M.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0, 1);

        // Turns current towards target by at most maxRadiansDelta; its length moves by at most
        // maxMagnitudeDelta.
        public static Vector3 RotateTowards(Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta)
        {
            float from = current.magnitude, to = target.magnitude;
            float length = from + Mathf.Clamp(to - from, -maxMagnitudeDelta, maxMagnitudeDelta);
            if (from == 0 || to == 0)
                return length == 0 ? zero : (from == 0 ? target : current) * (length / M.Max(from, to));
            Vector3 a = current * (1 / from), b = target * (1 / to);
            float angle = Mathf.Acos(Mathf.Clamp(a.x * b.x + a.y * b.y + a.z * b.z, -1, 1));
            if (angle < 1e-6f)
                return a * length;
            float t = M.Min(1, maxRadiansDelta / angle);
            return (a * M.Sin((1 - t) * angle) + b * M.Sin(t * angle)) * (length / M.Sin(angle));
        }
    }

    public struct Quaternion
    {
        internal float angle;

        public static Quaternion identity => new Quaternion();

        /// <summary>
        /// Only z is kept; x and y are dropped, unlike Unity, whose Euler turns about all three
        /// axes.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { angle = z };

        // The angle about z, from 0 to 360.
        public Vector3 eulerAngles => new Vector3(0, 0, (angle % 360 + 360) % 360);
    }

    public static class Mathf
    {
        public const float PI = M.PI;
        public static float Sqrt(float f) => M.Sqrt(f);
        public static float Pow(float f, float p) => M.Pow(f, p);
        public static float Acos(float f) => M.Acos(f);
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed) => generator = new System.Random(seed);

        // Both ends can come out.
        public static float Range(float min, float max) => min + (max - min) * generator.Next(0, (1 << 24) + 1) / (float)(1 << 24);

        // The upper end is excluded.
        public static int Range(int min, int max) => generator.Next(min, max);
    }
}
