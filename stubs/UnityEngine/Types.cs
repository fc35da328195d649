// A stand-in for the Unity engine's values, input, components, UI and ad service, not the engine.
// What a person would see or hear (a trigger, a sound, a page, an ad, quitting) prints one line.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3();
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
    }

    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        public static float Range(float minInclusive, float maxInclusive)
        {
            // The maximum is never returned here, because NextDouble stays below 1, whereas
            // Unity's float Range can return it.
            return minInclusive + (float)generator.NextDouble() * (maxInclusive - minInclusive);
        }
    }

    /// <summary>Kept for the run only.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => values.GetValueOrDefault(key);

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Time
    {
        /// <summary>
        /// This is a fixed sixtieth of a second every frame, unlike Unity, which gives the measured
        /// time of the last frame.
        /// </summary>
        public static float deltaTime => 1f / 60;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        /// <summary>This frame's touches, set by the start.</summary>
        public static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Rigidbody2D : Component
    {
        /// <summary>All the force received so far.</summary>
        public Vector2 force;

        public void AddForceAtPosition(Vector2 force, Vector2 position)
        {
            // This only adds up the force: the position is ignored and nothing moves, unlike
            // Unity's physics, which also turns and moves the body.
            this.force += force;
        }
    }

    public class Animator : Component
    {
        public void SetTrigger(string name)
        {
            Console.WriteLine($"{gameObject.name}: trigger {name}");
        }
    }

    public class AudioSource : Component
    {
        public void Play()
        {
            Console.WriteLine($"{gameObject.name}: sound plays");
        }
    }

    public static class Application
    {
        public static bool isPlaying = true;

        public static void OpenURL(string url)
        {
            Console.WriteLine($"open {url}");
        }

        public static void Quit()
        {
            isPlaying = false;
            Console.WriteLine("quit");
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        private float fill;

        public float fillAmount
        {
            get => fill;
            set => fill = Math.Clamp(value, 0, 1);
        }
    }
}

namespace UnityEngine.Advertisements
{
    /// <summary>An ad service stand-in: always ready.</summary>
    public static class Advertisement
    {
        public static bool IsReady() => true;

        public static void Show()
        {
            Console.WriteLine("ad shows");
        }
    }
}
