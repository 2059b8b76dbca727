// Stand-in for the Unity engine: not the engine, only the members the scripts in src/ call, plus
// what the player needs to build scenes and run frames. Nothing is drawn and no sound is played;
// sounds, addresses and log lines are printed instead.
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        // As in Unity, a new object belongs to the loaded scene.
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            SceneManager.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) { activeSelf = value; }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) => SceneManager.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }
    public class Collider : Component { }
    public class Camera : Component
    {
        public static Camera main => SceneManager.objects.FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy)?.GetComponent<Camera>();
    }

    public class Transform : Component
    {
        /// <summary>
        /// Position is not relative to the parent here, unlike Unity, where a child moves with its
        /// parent.
        /// </summary>
        public Vector3 position;
        public Vector3 eulerAngles;
        public Transform parent;
        readonly List<Transform> children = new List<Transform>();
        public void SetParent(Transform parent) { this.parent = parent; parent.children.Add(this); }
        public Transform GetChild(int index) => children[index];
        // Each angle is kept within 0 to 360, as Unity reports it.
        public void Rotate(Vector3 eulers)
        {
            var e = eulerAngles + eulers;
            // Angles are added axis by axis, unlike Unity's Rotate, which turns in local space
            // through rotations. The results agree only for turns about a single axis.
            eulerAngles = new Vector3((e.x % 360 + 360) % 360, (e.y % 360 + 360) % 360, (e.z % 360 + 360) % 360);
        }
        public void Translate(Vector3 translation) { position += translation; }
    }

    public class AnimationState { public float speed = 1; }
    public class Animation : Component
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public string playing;
        /// <summary>
        /// An unknown name creates a state here, unlike Unity, which gives null for a clip the
        /// Animation does not have.
        /// </summary>
        public AnimationState this[string name] => states.TryGetValue(name, out var state) ? state : states[name] = new AnimationState();
        public void Play(string animation) { playing = animation; }
    }

    public class AudioClip { public string name; }
    public class Sprite { public string name; }
    public class AudioSource : Component
    {
        public float volume = 1;
        public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + clip?.name); }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Mathf
    {
        public static float Floor(float f) => MathF.Floor(f);
    }

    public static class Input
    {
        // The keys held this frame; the player fills it.
        public static readonly HashSet<string> held = new HashSet<string>();
        public static bool GetKey(string name) => held.Contains(name);
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) { ints[key] = value; }
    }

    public static class Application
    {
        public static bool isPlaying = true;
        public static void LoadLevel(string name) { SceneManager.LoadScene(name); }
        public static void LoadLevel(int index) { SceneManager.LoadScene(index); }
        public static void OpenURL(string url) { Console.WriteLine("open: " + url); }
        public static void Quit() { Console.WriteLine("quit"); isPlaying = false; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
    public class Image : Component
    {
        public bool enabled = true;
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scenes in build order; the player registers them.
        public static (string name, Action build)[] scenes;
        public static string loaded;
        public static readonly List<GameObject> objects = new List<GameObject>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static int pending = -1;

        // The load takes effect at the end of the frame.
        public static void LoadScene(int index) { pending = index; }
        public static void LoadScene(string name) { pending = Array.FindIndex(scenes, s => s.name == name); }

        // One frame: Start on each active script not started yet, then Update on each, then the load
        // asked for during the frame, which replaces the scene's objects. Tells whether one was loaded.
        public static bool Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            var scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var script in scripts)
                if (script.gameObject.activeInHierarchy && started.Add(script)) Call(script, "Start");
            foreach (var script in scripts)
                if (script.gameObject.activeInHierarchy && started.Contains(script)) Call(script, "Update");
            if (pending < 0) return false;
            objects.Clear();
            started.Clear();
            var scene = scenes[pending];
            pending = -1;
            loaded = scene.name;
            scene.build();
            return true;
        }

        static void Call(MonoBehaviour script, string method) =>
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
    }
}
