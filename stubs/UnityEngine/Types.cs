// Stand-in for the Unity engine: vectors, rotations, colours, the transform and the small
// engine services the game's scripts call. Rotations are Unity's (Euler order z, x, then y).
using System;
using System.Collections.Generic;
using System.Linq;
using Num = System.Numerics;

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

        public static Vector3 zero => new Vector3(0f, 0f, 0f);
        public static Vector3 up => new Vector3(0f, 1f, 0f);
        public static Vector3 forward => new Vector3(0f, 0f, 1f);
        /// <summary>
        /// Only an exact zero length gives zero here, while Unity also returns zero for vectors
        /// below a tiny length.
        /// </summary>
        public Vector3 normalized => num.Length() > 0f ? From(Num.Vector3.Normalize(num)) : zero;

        public void Scale(Vector3 scale)
        {
            x *= scale.x;
            y *= scale.y;
            z *= scale.z;
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var gap = target - current;
            float distance = gap.num.Length();
            return distance <= maxDistanceDelta ? target : current + gap * (maxDistanceDelta / distance);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => From(a.num + b.num);
        public static Vector3 operator -(Vector3 a, Vector3 b) => From(a.num - b.num);
        public static Vector3 operator *(Vector3 a, float d) => From(a.num * d);
        public static Vector3 operator *(float d, Vector3 a) => From(a.num * d);

        internal Num.Vector3 num => new Num.Vector3(x, y, z);
        internal static Vector3 From(Num.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
    }

    public struct Quaternion
    {
        const float Deg = MathF.PI / 180f;
        internal Num.Quaternion q;
        Quaternion(Num.Quaternion q) { this.q = q; }

        public static Quaternion identity => new Quaternion(Num.Quaternion.Identity);

        internal static Quaternion Euler(Vector3 e) => new Quaternion(Num.Quaternion.CreateFromYawPitchRoll(e.y * Deg, e.x * Deg, e.z * Deg));
        internal static Quaternion AngleAxis(float angle, Vector3 axis) => new Quaternion(Num.Quaternion.CreateFromAxisAngle(Num.Vector3.Normalize(axis.num), angle * Deg));

        internal static Quaternion LookRotation(Vector3 forward, Vector3 up)
        {
            var f = Num.Vector3.Normalize(forward.num);
            var r = Num.Vector3.Normalize(Num.Vector3.Cross(up.num, f));
            var u = Num.Vector3.Cross(f, r);
            return new Quaternion(Num.Quaternion.CreateFromRotationMatrix(new Num.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
        }

        internal Vector3 eulerAngles
        {
            get
            {
                float x = MathF.Asin(Math.Clamp(2f * (q.W * q.X - q.Y * q.Z), -1f, 1f));
                float y = MathF.Atan2(2f * (q.X * q.Z + q.W * q.Y), 1f - 2f * (q.X * q.X + q.Y * q.Y));
                float z = MathF.Atan2(2f * (q.X * q.Y + q.W * q.Z), 1f - 2f * (q.X * q.X + q.Z * q.Z));
                static float Turn(float a) => (a / Deg % 360f + 360f) % 360f;
                return new Vector3(Turn(x), Turn(y), Turn(z));
            }
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(Num.Quaternion.Normalize(a.q * b.q));
        public static Vector3 operator *(Quaternion a, Vector3 v) => Vector3.From(Num.Vector3.Transform(v.num, a.q));
    }

    public enum Space { World, Self }

    /// <summary>Position is kept in world space; a parent is only a link, so local and world angles agree.</summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Transform parent;
        internal Quaternion rotation = Quaternion.identity;

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { set => eulerAngles = value; }
        /// <summary>A UI object's rect transform is its transform; this is its position's x and y.</summary>
        public Vector2 anchoredPosition => new Vector2(position.x, position.y);

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self) =>
            rotation = relativeTo == Space.Self ? rotation * Quaternion.Euler(eulers) : Quaternion.Euler(eulers) * rotation;
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
        public void Translate(Vector3 translation, Space relativeTo = Space.Self) =>
            position += relativeTo == Space.Self ? rotation * translation : translation;

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }

        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color black => new Color(0f, 0f, 0f);
        public static Color white => new Color(1f, 1f, 1f);

        public static Color Lerp(Color a, Color b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();
        public static float value => (float)rng.NextDouble();
        /// <summary>
        /// value comes from NextDouble, so value and this float Range never return their upper
        /// bound here, while Unity's float versions can.
        /// </summary>
        public static float Range(float min, float max) => min + value * (max - min);
        public static int Range(int min, int max) => rng.Next(min, max);
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Prefs live only in this dictionary and Engine.Reset clears them, while Unity's
        /// PlayerPrefs persist between runs. Only int values exist here.
        /// </summary>
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static void SetInt(string key, int value) => values[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) ? v : defaultValue;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        /// <summary>There is no browser here: the address is printed.</summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public enum ScreenOrientation { Portrait, Landscape }

    public static class Screen
    {
        public static int width = 1080, height = 1920;
        public static ScreenOrientation orientation;
        public static bool fullScreen;
    }

    /// <summary>A perspective camera with a 60 degree vertical field of view, looking along its forward axis.</summary>
    public class Camera : Behaviour
    {
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float half = position.z * MathF.Tan(MathF.PI / 6f);
            var local = new Vector3((position.x / Screen.width * 2f - 1f) * half * Screen.width / Screen.height, (position.y / Screen.height * 2f - 1f) * half, position.z);
            return transform.position + transform.rotation * local;
        }
    }

    /// <summary>Particles live for duration seconds of game time from the system's creation.</summary>
    public class ParticleSystem : Component
    {
        public float duration = 1f;
        readonly float born = Time.time;

        public bool IsAlive(bool withChildren) => Time.time < born + duration
            || withChildren && Engine.objects.Any(o => o.transform.parent == transform && o.GetComponent<ParticleSystem>() is ParticleSystem p && p.IsAlive(true));
    }

    /// <summary>Nothing is drawn here: Play records that the animation played.</summary>
    public class Animation : Behaviour
    {
        public bool isPlaying;
        /// <summary>
        /// isPlaying stays true once Play is called here, while Unity's turns false when the clip
        /// ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class TextMesh : Component
    {
        public Color color = Color.white;
    }
}
