// Plain stand-in for the Unity engine's value types and services (namespace UnityEngine): vectors,
// Rect, Mathf, Random, Time, Application, Debug, PlayerPrefs (in memory), audio (records what plays),
// AnimationCurve, mouse Input that the host sets, and 2D raycasts over polygon colliders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public override string ToString() { return string.Format("({0:F1}, {1:F1})", x, y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0) { }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
        public static Vector3 LerpUnclamped(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }
        public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
    }

    public struct Vector4
    {
        public float x, y, z, w;
        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Vector4 LerpUnclamped(Vector4 a, Vector4 b, float t)
        {
            return new Vector4(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
        }
    }

    /// <summary>Kept as Euler angles: the scripts only copy local rotations.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
        public static float Clamp01(float f) { return f < 0 ? 0 : f > 1 ? 1 : f; }
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();
        /// <summary>
        /// Unity's float Range can return max itself; here NextDouble stays below 1, so max is
        /// never returned.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Application
    {
        /// <summary>Set by Quit: the host reads it, since there is no player to close.</summary>
        public static bool isQuitRequested { get; internal set; }
        public static void Quit() { isQuitRequested = true; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static void SetString(string key, string value) { values[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) ? (string)v : defaultValue; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static float GetFloat(string key, float defaultValue = 0) { return values.TryGetValue(key, out object v) ? (float)v : defaultValue; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1f;
        /// <summary>Every clip played, with the volume it played at.</summary>
        public readonly List<KeyValuePair<AudioClip, float>> played = new List<KeyValuePair<AudioClip, float>>();
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            played.Add(new KeyValuePair<AudioClip, float>(clip, volume * volumeScale));
        }
    }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    /// <summary>Linear between keys.</summary>
    public class AnimationCurve
    {
        public Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
        public float Evaluate(float time)
        {
            // An empty curve returns the time passed in, where Unity's returns 0.
            if (keys.Length == 0) return time;
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (time <= keys[i].time)
                {
                    Keyframe a = keys[i - 1], b = keys[i];
                    return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
                }
            return keys[keys.Length - 1].value;
        }
    }

    /// <summary>The left mouse button, pointer and a held key, set by the host; Down and Up last one frame.</summary>
    public static class Input
    {
        static bool pressed, wasPressed;
        static KeyCode key, lastKey;
        public static Vector3 mousePosition { get; private set; }
        public static void SetMouse(Vector3 position, bool isPressed) { mousePosition = position; pressed = isPressed; }
        /// <summary>The key held down, or KeyCode.None.</summary>
        public static void SetKey(KeyCode heldKey) { key = heldKey; }
        public static bool GetKeyDown(KeyCode code) { return key == code && lastKey != code; }
        /// <summary>
        /// The button argument is ignored in this stub. Every button reads the one pressed flag,
        /// where Unity tracks each mouse button on its own.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return pressed && !wasPressed; }
        public static bool GetMouseButton(int button) { return pressed; }
        public static bool GetMouseButtonUp(int button) { return !pressed && wasPressed; }
        internal static void EndFrame() { wasPressed = pressed; lastKey = key; }
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public class Collider2D : Behaviour { }

    /// <summary>Points are local to the transform, scaled by it.</summary>
    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = new Vector2[0];

        internal bool Contains(Vector2 p)
        {
            // Only position and lossyScale are applied to the points. Unity also applies the
            // transform's rotation.
            Vector3 o = transform.position, s = transform.lossyScale;
            bool inside = false;
            for (int i = 0, j = points.Length - 1; i < points.Length; j = i++)
            {
                float xi = o.x + points[i].x * s.x, yi = o.y + points[i].y * s.y;
                float xj = o.x + points[j].x * s.x, yj = o.y + points[j].y * s.y;
                if ((yi > p.y) != (yj > p.y) && p.x < (xj - xi) * (p.y - yi) / (yj - yi) + xi) inside = !inside;
            }
            return inside;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics2D
    {
        /// <summary>A point test: the newest enabled collider on an active object under origin.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            // direction is never read, and only polygon colliders are tested, newest object first.
            // Unity casts along direction against every 2D collider and returns the nearest hit.
            for (int i = Engine.objects.Count - 1; i >= 0; i--)
            {
                GameObject go = Engine.objects[i];
                PolygonCollider2D c = go.GetComponent<PolygonCollider2D>();
                if (c != null && c.enabled && go.activeInHierarchy && c.Contains(origin)) return new RaycastHit2D { collider = c };
            }
            return new RaycastHit2D();
        }
    }
}
