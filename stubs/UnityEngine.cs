// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only the
// members that the scripts call. The current scene is a list of objects in memory; example/ plays the
// engine's part: it builds the scenes, sends Awake, Start, Update and triggers, and loads the scenes asked for.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        // A missing or destroyed object, or a component of a destroyed object, is false.
        public static implicit operator bool(Object obj) => obj != null && !(obj is Component c ? c.gameObject : obj).destroyed;

        // Copies the object and its components into the current scene at the given place.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Unity runs Awake on an active clone's scripts before Instantiate returns; in this
            // stub they wait for the example's next settle.
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.components.Clear();
            foreach (Component component in source.components)
                copy.components.Add(component.CopyTo(copy));
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.SetActive(source.activeSelf);
            return copy;
        }

        /// <summary>
        /// Unity destroys at the end of the frame and also accepts a component; this stub removes
        /// the object at once and casts to GameObject.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            GameObject.scene.Remove((GameObject)obj);
        }

        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToArray();

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
    }

    public sealed class GameObject : Object
    {
        // The objects of the current scene.
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            scene.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        [Obsolete("GameObject.active is obsolete. Use GameObject.SetActive(), GameObject.activeSelf or GameObject.activeInHierarchy.")]
        public bool active { get => activeSelf; set => activeSelf = value; }

        public Transform transform => GetComponent<Transform>();

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Unity runs Awake during AddComponent when the object is active; this stub leaves it to
        /// the example's next settle.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) => scene.FirstOrDefault(g => g.activeSelf && g.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => scene.FirstOrDefault(g => g.activeSelf && g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        internal static readonly List<(MonoBehaviour script, string method, double time)> invokes = new List<(MonoBehaviour, string, double)>();
        internal bool awoken, started;

        public static void print(object message) => Console.WriteLine(message);

        // Runs the named method once that much game time has passed.
        public void Invoke(string methodName, float time) => invokes.Add((this, methodName, Time.now + time));
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
    }

    public class Collider : Component { }

    public class Rigidbody : Component { }

    public class NavMeshAgent : Component { }

    public class TextAsset : Object
    {
        public string text { get; set; }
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

        public static Vector3 zero => new Vector3();
        public static Vector3 up => new Vector3(0, 1, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        /// <summary>
        /// Unity's Vector3 equality allows a tiny difference; this stub compares exactly.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object other) => other is Vector3 v && v == this;
        public override int GetHashCode() => (x, y, z).GetHashCode();
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public static Quaternion identity => new Quaternion { w = 1 };
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    // Kept in memory for the run: a missing int is 0, a missing string "".
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
    }

    public static class Application
    {
        internal static bool quit;

        public static void OpenURL(string url) => Console.WriteLine("open " + url);

        // Ends the example's command loop, never the process.
        public static void Quit() => quit = true;

        [Obsolete("Use SceneManager.LoadScene")]
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(Array.IndexOf(SceneManagement.SceneManager.scenes, name));

        [Obsolete("Use SceneManager.LoadScene")]
        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);

        [Obsolete("Use SceneManager.GetActiveScene")]
        public static int loadedLevel => SceneManagement.SceneManager.current;

        [Obsolete("Use SceneManager.GetActiveScene")]
        public static string loadedLevelName => SceneManagement.SceneManager.scenes[SceneManagement.SceneManager.current];
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
        internal static double now;
    }

    public static class Mathf
    {
        public static float Round(float f) => (float)Math.Round(f);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // Loads Resources/<path>.* from beside the program.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, path + ".*").FirstOrDefault() : null;
            return file == null ? null : new TextAsset { text = File.ReadAllText(file) } as T;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    // A load takes effect when the engine next settles, after the call that asked for it returns.
    public static class SceneManager
    {
        internal static string[] scenes = new string[0];
        internal static int current;
        internal static int? pending;

        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

        /// <summary>
        /// Unity returns an AsyncOperation; this stub returns nothing and acts like LoadScene.
        /// </summary>
        public static void LoadSceneAsync(int sceneBuildIndex) => pending = sceneBuildIndex;
    }
}
