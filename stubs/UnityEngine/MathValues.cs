// A plain stand-in for the Unity engine: colours, rectangles, maths and small value types.
namespace UnityEngine
{
    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public bool Contains(Vector2 point)
        {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }

        public bool Contains(Vector3 point) { return Contains((Vector2)point); }
    }

    public static class Mathf
    {
        public static int Abs(int value) { return System.Math.Abs(value); }
        public static float Abs(float value) { return System.Math.Abs(value); }
        public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
        public static int Min(int a, int b) { return a < b ? a : b; }
        public static int RoundToInt(float f) { return (int)System.Math.Round(f); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// When min is above max, System.Random.Next throws ArgumentOutOfRangeException here,
        /// whereas Unity swaps the two bounds.
        /// </summary>
        public static int Range(int min, int max) { return random.Next(min, max); }

        public static float Range(float min, float max)
        {
            return min + (max - min) * (random.Next(0x1000001) / (float)0x1000000);
        }
    }

    public enum KeyCode { Space = 32 }

    public struct Touch { }

    public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }
}
