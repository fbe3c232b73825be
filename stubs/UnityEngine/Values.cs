// Stand-in for the game engine: plain data types and maths (vectors, colours, rectangles, random numbers).
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        /// <summary>
        /// Unlike Unity, which prints all three components, this stub prints only x and y to two
        /// decimals, so string comparisons of vectors ignore z.
        /// </summary>
        public override string ToString() => $"({x:0.00}, {y:0.00})";
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1);
        public static Color grey => new Color(0.5f, 0.5f, 0.5f);
        public override bool Equals(object o) => o is Color c && c.r == r && c.g == g && c.b == b && c.a == a;
        public override int GetHashCode() => HashCode.Combine(r, g, b, a);
        /// <summary>
        /// Equality here is exact per channel, while Unity's Color == treats colours within a small
        /// tolerance as equal.
        /// </summary>
        public static bool operator ==(Color x, Color y) => x.Equals(y);
        public static bool operator !=(Color x, Color y) => !x.Equals(y);
        public override string ToString() => Equals(grey) ? "grey" : Equals(white) ? "white" : $"rgba({r}, {g}, {b}, {a})";
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
        public static int FloorToInt(float f) => (int)Math.Floor(f);
    }

    public static class Random
    {
        static System.Random source = new System.Random();
        static Random() { Engine.OnReset += () => source = new System.Random(); }
        public static void InitState(int seed) => source = new System.Random(seed);
        /// <summary>An integer from min up to, not including, max.</summary>
        public static int Range(int min, int max) => max <= min ? min : source.Next(min, max);
        public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public enum ScreenOrientation { Portrait, LandscapeLeft, AutoRotation }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int width = 720, height = 1280;
        public static int sleepTimeout = SleepTimeout.SystemSetting;
        public static ScreenOrientation orientation = ScreenOrientation.AutoRotation;
    }
}
