// The Unity stand-in's values, components and services: no renderer, sound device or disk.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
        }

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float a;
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static int FloorToInt(float f) => (int)Math.Floor(f);
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)source.NextDouble() * (maxInclusive - minInclusive);
        public static int Range(int minInclusive, int maxExclusive) => source.Next(minInclusive, maxExclusive);
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// The step is fixed at 0.02 s times timeScale per frame, whereas Unity measures the real
        /// frame time.
        /// </summary>
        public static float deltaTime => 0.02f * timeScale;
    }

    public static class Input
    {
        // Set by the host.
        public static Vector3 mousePosition;
        public static bool leftButton;

        public static bool GetMouseButton(int button) => button == 0 && leftButton;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => values.GetValueOrDefault(key);

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        /// <summary>
        /// Does nothing: values live only in memory for the run, unlike Unity, which writes them to
        /// disk.
        /// </summary>
        public static void Save()
        {
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class SerializeField : Attribute
    {
    }

    public class HideInInspector : Attribute
    {
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Found by the object name Main Camera, unlike Unity, which looks for the MainCamera tag.
        /// </summary>
        public static Camera main => GameObject.Find("Main Camera")?.GetComponent<Camera>();

        /// <summary>
        /// Returns the position unchanged, unlike Unity, which converts it through the camera's
        /// projection.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    // A circle of this radius about its object.
    public class Collider2D : Behaviour
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class CircleCollider2D : Collider2D
    {
    }

    public class PolygonCollider2D : Collider2D
    {
    }

    public class Rigidbody2D : Component
    {
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class AudioSource : Behaviour
    {
        // Who played, for the host to report.
        public static readonly List<string> played = new List<string>();
        // No sound device: a sound ends as it starts.
        public bool isPlaying => false;
        public AudioClip clip;

        public void Play()
        {
            played.Add(gameObject.name);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            played.Add("One shot audio");
        }
    }

    public class AudioClip : Object
    {
    }

    public class RectTransform : Component
    {
        public Vector2 sizeDelta;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Color color = new Color { a = 1 };
    }
}
