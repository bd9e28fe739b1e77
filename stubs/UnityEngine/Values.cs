// A plain stand-in for the Unity engine, written from this project's calls; not Unity's code.
// Values, time, input and the other static services that the scripts call.
using System;
using NumericQuaternion = System.Numerics.Quaternion;
using NumericVector = System.Numerics.Vector3;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 zero => new Vector3(0f, 0f, 0f);
        internal NumericVector Numeric => new NumericVector(x, y, z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        Quaternion(NumericQuaternion q) => (x, y, z, w) = (q.X, q.Y, q.Z, q.W);

        internal static readonly Quaternion identity = new Quaternion(NumericQuaternion.Identity);
        NumericQuaternion Numeric => new NumericQuaternion(x, y, z, w);
        internal Quaternion Inverse() => new Quaternion(NumericQuaternion.Inverse(Numeric));

        /// <summary>Turns z degrees about z, then x about x, then y about y.</summary>
        public static Quaternion Euler(Vector3 euler) => new Quaternion(About(NumericVector.UnitY, euler.y) * About(NumericVector.UnitX, euler.x) * About(NumericVector.UnitZ, euler.z));

        static NumericQuaternion About(NumericVector axis, float degrees) => NumericQuaternion.CreateFromAxisAngle(axis, degrees * MathF.PI / 180f);

        /// <summary>The angles that Euler turns back into this rotation, each from 0 to 360 degrees.</summary>
        public Vector3 eulerAngles
        {
            get
            {
                float rowYColumnZ = 2f * (y * z - x * w);
                float pitch = MathF.Asin(Math.Clamp(-rowYColumnZ, -1f, 1f));
                float yaw = MathF.Atan2(2f * (x * z + y * w), 1f - 2f * (x * x + y * y));
                float roll = MathF.Atan2(2f * (x * y + z * w), 1f - 2f * (x * x + z * z));
                return new Vector3(Degrees(pitch), Degrees(yaw), Degrees(roll));
            }
        }

        static float Degrees(float radians)
        {
            return (radians * 180f / MathF.PI + 360f) % 360f;
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.Numeric * b.Numeric);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var turned = NumericVector.Transform(v.Numeric, q.Numeric);
            return new Vector3(turned.X, turned.Y, turned.Z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);

        public static Color cyan => new Color(0f, 1f, 1f, 1f);
        public static Color red => new Color(1f, 0f, 0f, 1f);
        public static Color white => new Color(1f, 1f, 1f, 1f);
    }

    public enum ForceMode { Impulse }

    public enum KeyCode { A, D, W, S, R, G, F, Space, Escape, Return, KeypadEnter }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;

        /// <summary>One frame of 1/60 s, scaled.</summary>
        public static float deltaTime => timeScale / 60f;
    }

    /// <summary>Answers from the keys that the host holds this frame and held the frame before.</summary>
    public static class Input
    {
        public static bool GetKey(KeyCode key) => Host.Held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Host.Held.Contains(key) && !Host.HeldBefore.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !Host.Held.Contains(key) && Host.HeldBefore.Contains(key);
    }

    public static class Mathf
    {
        public static float Abs(float f) => System.Math.Abs(f);
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)source.NextDouble() * (maxInclusive - minInclusive);
    }

    public static class Application
    {
        public static void Quit() => Host.QuitRequested = true;
    }

    /// <summary>Resumes a coroutine once this much scaled game time has passed.</summary>
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>Resumes a coroutine once this much real time has passed, whatever the time scale.</summary>
    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;

        public WaitForSecondsRealtime(float time) => seconds = time;
    }
}
