// A stand-in for the Unity engine's objects, frame loop and scene loading, not the engine: nothing
// is drawn and no physics is simulated. The start (example/) registers the scenes, runs frames and
// reports collisions through Engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public static GameObject Instantiate(GameObject original)
        {
            return Instantiate(original, original.transform.position, original.transform.rotation);
        }

        // Copies the object with its components and their public fields into the running scene.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The copy keeps the original's name and is active even when the original is not.
            // Unity instead appends (Clone) to the name and copies the active state.
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var component in original.GetComponents<Component>())
            {
                var added = copy.AddComponent(component.GetType());
                foreach (var field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    field.SetValue(added, field.GetValue(component));
                }
            }
            Engine.Wake(copy);
            return copy;
        }

        public static void Destroy(GameObject obj)
        {
            // The object is removed at once, unlike Unity, which destroys it only after the
            // current frame's updates.
            Engine.objects.Remove(obj);
            obj.activeSelf = false;
        }

        public static void DontDestroyOnLoad(GameObject target)
        {
            target.kept = true;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform = new Transform();
        public bool activeSelf { get; internal set; } = true;
        internal bool kept;
        internal bool woken;
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            // This only flips the flag. Unlike Unity, activating an object that was never active
            // does not call Awake here.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return GetComponents<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();
        }
    }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // The engine calls its messages by name, public or private.
        internal void Send(string message, params object[] args)
        {
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    /// <summary>What the start needs to drive the stand-in: the running scene's objects, frames and collisions.</summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();

        // Start once before the first Update, then Update on active objects; what this frame adds waits.
        public static void Frame()
        {
            var behaviours = objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray();
            foreach (var behaviour in behaviours)
            {
                if (!behaviour.started && behaviour.gameObject.activeSelf)
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
            }
            foreach (var behaviour in behaviours)
            {
                if (behaviour.started && behaviour.gameObject.activeSelf)
                {
                    behaviour.Send("Update");
                }
            }
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Frame();
            }
        }

        public static void Collide(GameObject a, GameObject b)
        {
            foreach (var behaviour in a.GetComponents<MonoBehaviour>())
            {
                behaviour.Send("OnCollisionEnter2D", new Collision2D { gameObject = b });
            }
            foreach (var behaviour in b.GetComponents<MonoBehaviour>())
            {
                behaviour.Send("OnCollisionEnter2D", new Collision2D { gameObject = a });
            }
        }

        internal static void Wake(GameObject o)
        {
            if (o.activeSelf && !o.woken)
            {
                o.woken = true;
                foreach (var behaviour in o.GetComponents<MonoBehaviour>())
                {
                    behaviour.Send("Awake");
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene builders in build order, registered by the start.</summary>
        public static Action[] scenes = new Action[0];

        // Removes the running scene's objects but those kept by DontDestroyOnLoad, then builds the next.
        public static void LoadScene(int sceneBuildIndex)
        {
            // Loading finishes within the call, unlike Unity, which completes a LoadScene on the
            // next frame.
            foreach (var o in Engine.objects.Where(o => !o.kept).ToArray())
            {
                Object.Destroy(o);
            }
            scenes[sceneBuildIndex]();
            foreach (var o in Engine.objects.ToArray())
            {
                Engine.Wake(o);
            }
            Console.WriteLine($"scene {sceneBuildIndex} loaded");
        }
    }
}
