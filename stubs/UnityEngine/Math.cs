// A plain stand-in for the Unity engine: value types, Mathf, Random, Time, Screen, Input, Resources
// and Debug, working for real where the game reads their results.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color cyan { get { return new Color(0, 1, 1, 1); } }
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
    }

    public static class Mathf
    {
        public static int Max(int a, int b) { return Math.Max(a, b); }
        public static float Max(float a, float b) { return Math.Max(a, b); }
        public static int Min(int a, int b) { return Math.Min(a, b); }
        public static float Min(float a, float b) { return Math.Min(a, b); }
        public static int Abs(int v) { return Math.Abs(v); }
        public static float Abs(float v) { return Math.Abs(v); }
        public static float Round(float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
    }

    public static class Random
    {
        private static System.Random rng = new System.Random();

        /// <summary>Sets the seed, so that a run can be repeated.</summary>
        public static void InitState(int seed) { rng = new System.Random(seed); }

        /// <summary>As in Unity: the minimum is included, the maximum is not (min when max &lt;= min).</summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (maxExclusive <= minInclusive) return minInclusive;
            return rng.Next(minInclusive, maxExclusive);
        }
    }

    /// <summary>Game time in seconds; the host advances it each frame.</summary>
    public static class Time
    {
        private static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        /// <summary>
        /// Assignable and not advancing by itself in this stub, unlike Unity's read-only Time.time,
        /// which the engine advances every frame.
        /// </summary>
        public static float time { get; set; }
        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 800 here, whereas Unity reports the real screen or window size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 800; } }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
    }

    public static class Resources
    {
        /// <summary>
        /// Does nothing in this stub, while Unity's call unloads the assets nothing refers to.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public static class Debug
    {
        public static void Log(object message) { Write("", message); }
        public static void LogWarning(object message) { Write("warning: ", message); }
        public static void LogError(object message) { Write("error: ", message); }

        private static void Write(string kind, object message)
        {
            Console.Error.WriteLine("[log] " + kind + message);
        }
    }
}
