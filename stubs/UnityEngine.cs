// Stand-in for the Unity engine, which can't run here: the parts of UnityEngine, UnityEngine.UI,
// UnityEngine.SceneManagement and UnityEngine.Advertisements that the game's scripts and the host call.
// PlayerLoop is the host's side of it: the current scene's objects and one frame of the player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class HideInInspector : Attribute { }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new Vector3(0, 1, 0);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 toTarget = target - current;
            float distance = toTarget.magnitude;
            return distance <= maxDistanceDelta ? target : current + toTarget * (maxDistanceDelta / distance);
        }
        public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
    }

    public record struct Color(float r, float g, float b, float a = 1)
    {
        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }

    public static class Mathf
    {
        public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
        public static int RoundToInt(float f) => (int)Math.Round(f);
        public static int FloorToInt(float f) => (int)Math.Floor(f);
    }

    public static class Random
    {
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + System.Random.Shared.NextSingle() * (maxInclusive - minInclusive);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static KeyCode down;
        public static bool GetKeyDown(KeyCode key) => key == down;
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static T Get<T>(string key, T defaultValue) => values.TryGetValue(key, out object value) && value is T found ? found : defaultValue;
        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
    }

    public static class Application
    {
        public static bool isPlaying = true;
        public static void OpenURL(string url) => Console.WriteLine("Opening " + url);
        /// <summary>
        /// Quit only sets isPlaying false, which ends Host.Main's loop; in Unity isPlaying is
        /// read-only and Quit closes the built player.
        /// </summary>
        public static void Quit() => isPlaying = false;
    }

    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public class GameObject
    {
        public string name;
        public bool activeSelf { get; private set; } = true;
        public readonly Transform transform;
        readonly List<Component> components = new List<Component>();

        // A new object belongs to the scene being built.
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.scene.Add(this);
        }
        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        /// <summary>
        /// Setting parent leaves position as it was, and a child never moves with its parent,
        /// unlike Unity, where a child's world position follows its parent's transform.
        /// </summary>
        public Transform parent;

        public void DetachChildren()
        {
            foreach (GameObject child in PlayerLoop.scene.Where(o => o.transform.parent == this))
                child.transform.parent = null;
        }
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d.magnitude > 0)
                eulerAngles = Wrap(new Vector3(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)), MathF.Atan2(d.x, d.z), 0) * (180 / MathF.PI));
        }
        public void Rotate(Vector3 eulers) => eulerAngles = Wrap(eulerAngles + eulers);
        static Vector3 Wrap(Vector3 angles) => new Vector3((angles.x % 360 + 360) % 360, (angles.y % 360 + 360) % 360, (angles.z % 360 + 360) % 360);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class AudioClip { } // a blank placeholder: the game's sounds are not in this repository

    // There is no sound device here: it plays nothing, and only keeps that it was asked to.
    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool loop, mute, isPlaying;
        public void PlayOneShot(AudioClip clip) => isPlaying = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal readonly List<IEnumerator> coroutines = new List<IEnumerator>();

        // Runs to the first yield now; each "yield return null" waits one frame.
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) coroutines.Add(routine);
        }
    }

    public static class PlayerLoop
    {
        public static readonly List<GameObject> scene = new List<GameObject>();

        // One frame of the given length, with the given key down for it.
        public static void Frame(float seconds, KeyCode key = KeyCode.None)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Input.down = key;
            SceneManager.Step();
            foreach (MonoBehaviour script in Running().Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (MonoBehaviour script in Running()) Call(script, "Update");
            foreach (MonoBehaviour script in Running())
                script.coroutines.RemoveAll(routine => !routine.MoveNext());
            Input.down = KeyCode.None;
        }
        // The enabled scripts of the objects active in the hierarchy, as each is reached.
        static IEnumerable<MonoBehaviour> Running() =>
            scene.ToArray().SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(s => s.enabled && s.gameObject.activeInHierarchy);
        static void Call(MonoBehaviour script, string message) =>
            script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(script, null);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Action[] scenes; // the build settings: the host's builder of each scene, by index
        static AsyncOperation loading;
        static int loadingIndex;

        public static void LoadScene(int sceneBuildIndex)
        {
            PlayerLoop.scene.Clear();
            // The old scene is cleared and the new one built within the call, unlike Unity, which
            // finishes LoadScene in the next frame.
            scenes[sceneBuildIndex]();
        }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            loadingIndex = sceneBuildIndex;
            return loading = new AsyncOperation();
        }
        // At each frame's start: the load's progress rises to 0.9, then the new scene takes the old one's place.
        internal static void Step()
        {
            if (loading == null) return;
            if (loading.progress < .9f)
            {
                loading.progress = Math.Min(.9f, loading.progress + .3f);
                return;
            }
            LoadScene(loadingIndex);
            loading.isDone = true;
            loading = null;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }
    /// <summary>
    /// The value is neither clamped nor reported, unlike Unity's Slider, which clamps to
    /// minValue..maxValue and raises onValueChanged.
    /// </summary>
    public class Slider : Behaviour { public float value; }
    public class Image : Behaviour { public Color color = new Color(1, 1, 1); }
    public class Button : Behaviour { public Image image; }

    public class Toggle : Behaviour
    {
        bool on;
        public Action<bool> onValueChanged; // the scene's handler, called when the toggle changes
        public bool isOn
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                onValueChanged?.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady() => true; // no network to wait on
    }
}
