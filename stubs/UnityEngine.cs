// A plain stand-in for the Unity engine: only what the game's scripts call, plus what a host needs
// to build objects, feed input, step frames and read results. No physics, rendering, sound output
// or scene files.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Keeps plain in-memory objects the host builds and steps by hand: new GameObjects join
    /// SceneManager.loaded, LoadScene drops those not passed to DontDestroyOnLoad, and SendMessage
    /// calls methods by reflection.
    /// </summary>
    public class Object
    {
        internal static readonly HashSet<Object> kept = new HashSet<Object>();
        public string name { get; set; }

        public static void DontDestroyOnLoad(Object target)
        {
            kept.Add(target);
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        /// <summary>
        /// Parents are ignored here, unlike Unity, where an object under an inactive parent is
        /// itself inactive in the hierarchy.
        /// </summary>
        public bool activeInHierarchy => activeSelf;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            SceneManager.loaded.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(c => c is T);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        /// <summary>
        /// Calls the named method, public or private, on every component, as the engine does.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components)
            {
                MethodInfo method = component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }

        public static GameObject Find(string name)
        {
            return SceneManager.loaded.Find(o => o.activeSelf && o.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component { }
    public class Collider2D : Component { }
    public class AudioClip : Object { }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 forward;

        public void Translate(Vector3 translation)
        {
            position = position + translation;
        }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            float length = MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
            forward = new Vector3(d.x / length, d.y / length, d.z / length);
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        /// <summary>
        /// Unit mass: the force over one step is added to the velocity.
        /// </summary>
        public void AddForce(Vector2 force)
        {
            velocity = velocity + force * Time.deltaTime;
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        bool paused;

        /// <summary>
        /// Host: stands in for the scene's play-on-awake.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
        }

        public void Pause()
        {
            paused = isPlaying;
            isPlaying = false;
        }

        public void UnPause()
        {
            isPlaying = isPlaying || paused;
            paused = false;
        }
    }

    public struct Vector2
    {
        public float x, y;
        public static Vector2 right => new Vector2(1, 0);

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    /// <summary>
    /// Reads what the host holds for the current frame.
    /// </summary>
    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<string> buttonsDown = new HashSet<string>();
        public static readonly HashSet<string> keys = new HashSet<string>();

        /// <summary>
        /// An axis never set gives 0 in this stub, unlike Unity, which throws for an axis not set
        /// up in its input settings.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);
        public static bool GetKey(string name) => keys.Contains(name);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime => 0.02f * timeScale;
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>
        /// Host: the objects of the active scene and those kept by DontDestroyOnLoad.
        /// </summary>
        public static readonly List<GameObject> loaded = new List<GameObject>();
        static Scene active;

        public static void LoadScene(int sceneBuildIndex)
        {
            // Objects are dropped at once here, unlike Unity, which finishes a LoadScene call in
            // the next frame.
            loaded.RemoveAll(o => !Object.kept.Contains(o));
            active.buildIndex = sceneBuildIndex;
        }

        public static Scene GetActiveScene() => active;
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}
