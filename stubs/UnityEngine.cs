// A plain stand-in for the Unity engine: only the members the game's scripts call,
// plus what a host needs to build a scene and run its frames. It is not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0f)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Color
    {
    }

    public class Object
    {
        public static T[] FindObjectsOfType<T>()
        {
            return SceneManager.objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; } = new Transform();
        public GameObject gameObject => this;

        public GameObject()
        {
            SceneManager.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            // Awake is sent here even when the object is inactive, whereas Unity delays Awake
            // until the object becomes active.
            Engine.Send(component, "Awake");
            return component;
        }
    }

    public class Transform
    {
        public Vector3 position;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.components.OfType<T>().FirstOrDefault();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        internal readonly List<(IEnumerator routine, double resume)> coroutines = new List<(IEnumerator, double)>();

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines.Add((routine, Engine.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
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

    public class AudioSource : Component
    {
        public float volume = 1f;
    }

    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1f, 1f);
        public bool isTrigger;

        // Whether this box overlaps a box of the given size around the point.
        internal bool Holds(Vector2 point, Vector2 box)
        {
            return Math.Abs(point.x - transform.position.x) <= (size.x + box.x) / 2 && Math.Abs(point.y - transform.position.y) <= (size.y + box.y) / 2;
        }
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;

        public void MovePosition(Vector2 position)
        {
            Collider2D mover = GetComponent<Collider2D>();
            List<Collider2D> outside = FindObjectsOfType<Collider2D>().Where(c => c.isTrigger && !c.Holds(transform.position, mover.size)).ToList();
            transform.position = new Vector3(position.x, position.y, transform.position.z);
            foreach (Collider2D trigger in outside.Where(c => c.Holds(transform.position, mover.size)))
            {
                foreach (Component behaviour in trigger.gameObject.components)
                {
                    Engine.Send(behaviour, "OnTriggerEnter2D", mover);
                }
            }
        }
    }

    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point)
        {
            return Object.FindObjectsOfType<Collider2D>().FirstOrDefault(c => c.Holds(point, new Vector2()));
        }
    }

    public class Camera
    {
        public static Camera main { get; } = new Camera();

        /// <summary>
        /// Returns the position unchanged, so screen and world coordinates are the same here;
        /// Unity's camera converts screen pixels into world space.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public static class Input
    {
        internal static bool held, wasHeld;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && held && !wasHeld;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && held;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && !held && wasHeld;
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public static class Mathf
    {
        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }
    }

    public static class Random
    {
        public static int Range(int min, int max)
        {
            return System.Random.Shared.Next(min, max);
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            // Here Quit only raises quitting and the process carries on, whereas a Unity player
            // closes.
            quitting?.Invoke();
        }
    }

    // The engine's frame loop: the host calls Frame once a frame.
    public static class Engine
    {
        internal static double time;

        internal static void Send(Component target, string message, params object[] args)
        {
            target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
        }

        public static void Frame(float deltaTime, Vector3 mousePosition, bool mouseHeld)
        {
            Time.deltaTime = deltaTime * Time.timeScale;
            time += Time.deltaTime;
            Input.wasHeld = Input.held;
            Input.held = mouseHeld;
            Input.mousePosition = mousePosition;
            MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.gameObject.activeSelf))
            {
                Send(behaviour, "Update");
                foreach ((IEnumerator routine, double resume) in behaviour.coroutines.Where(c => c.resume <= time).ToList())
                {
                    behaviour.coroutines.Remove((routine, resume));
                    behaviour.StartCoroutine(routine);
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static Scene active;

        public static event Action<Scene> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(string sceneName)
        {
            // The stub loads at once, clearing the objects and raising sceneLoaded before
            // returning, while Unity finishes a LoadScene on the next frame.
            objects.Clear();
            active = new Scene { name = sceneName };
            sceneLoaded?.Invoke(active);
        }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        private Action listeners;

        public void AddListener(Action call)
        {
            listeners += call;
        }

        public void Invoke()
        {
            listeners?.Invoke();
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
        public Color color;
    }

    public class Button : Component
    {
        public Events.UnityEvent onClick { get; } = new Events.UnityEvent();
    }
}
