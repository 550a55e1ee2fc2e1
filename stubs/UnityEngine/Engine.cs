// A plain stand-in for the Unity engine: what the scripts in src/ call, and what the host
// (example/) needs to build the scenes, give input and run the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only null gives false here; unlike Unity, a destroyed object still counts as true.
        /// </summary>
        public static implicit operator bool(Object obj) => obj != null;

        /// <summary>
        /// Unlike Unity, the copy is always active, even when the original is inactive; it gets a
        /// fresh Transform without the original's children and runs no Awake or OnEnable, and its
        /// components are shallow copies.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.transform.position = position;
            foreach (Component part in original.GetComponents<Component>())
            {
                Component clone = (Component)part.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            return copy;
        }

        /// <summary>
        /// Only a GameObject is destroyed, at the end of the frame; a component passed here is
        /// ignored, whereas Unity removes it.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject g)
            {
                Engine.doomed.Add(g);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent;

        public void Translate(Vector3 translation)
        {
            position += translation;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Run(this, routine);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public SceneManagement.Scene scene => new SceneManagement.Scene { isLoaded = Engine.scene >= 0 };
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Unlike Unity, no OnEnable or OnDisable is sent.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public Component AddComponent(Type type)
        {
            Component part = (Component)Activator.CreateInstance(type);
            part.gameObject = this;
            components.Add(part);
            return part;
        }

        // An active object by its name, or by its path from a root.
        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(g => g.activeInHierarchy && (name.Contains('/') ? Engine.Path(g) : g.name) == name);
    }

    // The host's side: the loaded scene, a builder per scene index and the frames.
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static int scene = -1;
        internal static int? next;
        internal static readonly HashSet<GameObject> doomed = new HashSet<GameObject>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static float clock;
        static bool wasDown;

        public static string Path(GameObject g) =>
            g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name;

        public static void Frame()
        {
            clock += Time.deltaTime;
            Each(Scripts(objects).Where(b => started.Add(b)).ToList(), "Start");
            if (Time.timeScale > 0)
            {
                Each(Scripts(objects), "FixedUpdate");
            }
            Each(Scripts(objects), "Update");
            foreach (var r in routines.ToList().Where(r => r.at <= clock))
            {
                routines.Remove(r);
                if (objects.Contains(r.owner.gameObject) && r.owner.gameObject.activeInHierarchy)
                {
                    Run(r.owner, r.routine);
                }
            }
            Contacts();
            while (doomed.Count > 0)
            {
                GameObject g = doomed.First();
                doomed.Remove(g);
                Each(Scripts(g), "OnDisable");
                Each(Scripts(g), "OnDestroy");
                objects.Remove(g);
            }
            if (next != null)
            {
                Load(next.Value);
            }
        }

        // Unloads the scene (OnDisable, then OnDestroy, to all) and builds the one asked for.
        public static void Load(int index)
        {
            List<MonoBehaviour> old = Scripts(objects);
            scene = -1;
            Each(old, "OnDisable");
            Each(old, "OnDestroy");
            objects.Clear();
            doomed.Clear();
            routines.Clear();
            touching.Clear();
            started.Clear();
            next = null;
            scene = index;
            scenes[index]();
        }

        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            Guard(() =>
            {
                if (routine.MoveNext())
                {
                    // A routine that yields anything other than WaitForSeconds from Start or
                    // Update resumes later in that same frame, where Unity waits for the next one.
                    routines.Add((owner, routine, clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
                }
            });
        }

        static List<MonoBehaviour> Scripts(params GameObject[] only) => Scripts(only.AsEnumerable());

        static List<MonoBehaviour> Scripts(IEnumerable<GameObject> from) =>
            from.ToList().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(b => b.enabled).ToList();

        static void Each(List<MonoBehaviour> scripts, string message, params object[] args)
        {
            foreach (MonoBehaviour b in scripts)
            {
                MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                {
                    Guard(() => method.Invoke(b, method.GetParameters().Length == 0 ? null : args));
                }
            }
        }

        // As in Unity, a script's exception is logged and the frame goes on.
        static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.InnerException ?? e);
            }
        }

        static bool Near(Vector3 a, Vector3 b, float radius)
        {
            float dx = a.x - b.x, dy = a.y - b.y;
            return dx * dx + dy * dy < radius * radius;
        }

        // Mouse clicks on colliders, then contacts; physics, like FixedUpdate, stands still while
        // time is frozen.
        static void Contacts()
        {
            List<Collider2D> all = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider2D>()).Where(c => c.enabled).ToList();
            bool down = Input.GetMouseButton(0);
            if (down && !wasDown)
            {
                Vector3 mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                Each(Scripts(all.Where(c => Near(c.transform.position, mouse, c.radius)).Select(c => c.gameObject)), "OnMouseDown");
            }
            wasDown = down;
            if (Time.timeScale <= 0)
            {
                return;
            }
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    if ((a.GetComponent<Rigidbody2D>() || b.GetComponent<Rigidbody2D>()) && Near(a.transform.position, b.transform.position, a.radius + b.radius))
                    {
                        now.Add((a, b));
                    }
                }
            }
            foreach ((Collider2D a, Collider2D b) in now.Where(p => !touching.Contains(p)))
            {
                if (a.isTrigger || b.isTrigger)
                {
                    Each(Scripts(a.gameObject), "OnTriggerEnter2D", b);
                    Each(Scripts(b.gameObject), "OnTriggerEnter2D", a);
                }
                else
                {
                    Each(Scripts(a.gameObject), "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                    Each(Scripts(b.gameObject), "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                }
            }
            touching = now;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public bool isLoaded;
    }

    public static class SceneManager
    {
        // It takes effect at the end of the frame.
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.next = sceneBuildIndex;
        }
    }
}
