// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, TextMeshPro) and for the host's part that
// the engine plays: objects, components and Awake, coroutines, an in-memory PlayerPrefs, Resources read
// from the shipped data, and a frame loop (Engine.Run) that advances time. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; internal set; }
        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// Unity's new GameObject puts its Transform in the component list; here the Transform made
        /// in this constructor stays out of components, so GetComponents never returns it and
        /// InjectGameObject never injects it.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only the flag changes. No OnEnable or OnDisable runs, and a coroutine of a hidden object
        /// is dropped at the next frame of Engine.Run, whereas Unity stops it at once.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.OfType<T>().ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
    }

    public class Transform : Component
    {
        private Transform _parent;
        private readonly List<Transform> _children = new List<Transform>();

        public Transform parent
        {
            get { return _parent; }
            set
            {
                _parent?._children.Remove(this);
                _parent = value;
                value?._children.Add(this);
            }
        }

        public int childCount { get { return _children.Count; } }

        public Transform GetChild(int index)
        {
            return _children[index];
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Unity refuses to start a coroutine on an inactive object; this stub runs its first step
        /// anyway, and Engine.Run drops it at the next frame.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            Engine.Step(coroutine);
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine)
        {
            Engine.coroutines.Remove(routine);
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            return new T();
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// The host's part: creates objects as their prefabs would and runs frames.
    /// </summary>
    public static class Engine
    {
        private const double EPSILON = 1e-4;
        public static double time { get; private set; }
        public static int frameCount { get; private set; }
        /// <summary>Called once a frame, after the coroutines, with the frame's delta time.</summary>
        public static event Action<double> frame;
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>
        /// Creates an object holding a new T. Each serialized field of T of a component or GameObject
        /// type gets a new child object named after the field; then Awake runs.
        /// </summary>
        public static T Create<T>(string name, Transform parent = null) where T : Component
        {
            return (T)Create(typeof(T), name, parent);
        }

        private static Component Create(Type type, string name, Transform parent)
        {
            var gameObject = new GameObject(name);
            var component = (Component)Activator.CreateInstance(type);
            component.name = name;
            component.gameObject = gameObject;
            if (component is Transform transform)
                gameObject.transform = transform;
            gameObject.components.Add(component);
            gameObject.transform.parent = parent;

            for (var t = type; t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
            {
                foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null)
                        continue;
                    if (field.FieldType == typeof(GameObject))
                        field.SetValue(component, new GameObject(field.Name) { transform = { parent = gameObject.transform } });
                    else if (typeof(Component).IsAssignableFrom(field.FieldType))
                        field.SetValue(component, Create(field.FieldType, field.Name, gameObject.transform));
                }
            }

            type.GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
            return component;
        }

        /// <summary>Runs frames of at most 1/60 s until the given time has passed.</summary>
        public static void Run(double seconds)
        {
            while (seconds > 1e-9)
            {
                double delta = Math.Min(1.0 / 60, seconds);
                seconds -= delta;
                time += delta;
                frameCount++;
                foreach (var coroutine in coroutines.ToArray())
                {
                    if (!coroutine.owner.gameObject.activeInHierarchy)
                        coroutines.Remove(coroutine);
                    else if (coroutines.Contains(coroutine) && time + EPSILON >= coroutine.resumeAt)
                        Step(coroutine);
                }
                frame?.Invoke(delta);
            }
        }

        internal static void Step(Coroutine coroutine)
        {
            coroutines.Remove(coroutine);
            if (!coroutine.routine.MoveNext())
                return;
            coroutine.resumeAt = time + ((coroutine.routine.Current as WaitForSeconds)?.seconds ?? 0);
            coroutines.Add(coroutine);
        }
    }

    public static class Debug
    {
        public static readonly List<string> lines = new List<string>();

        public static void Log(object message)
        {
            Keep(message.ToString());
        }

        /// <summary>
        /// Unity marks the message as an error in its console without changing its text; this stub
        /// puts "ERROR " in front of it, and tests match on that.
        /// </summary>
        public static void LogError(object message)
        {
            Keep("ERROR " + message);
        }

        private static void Keep(string line)
        {
            lines.Add(line);
            Console.WriteLine(line);
        }
    }

    /// <summary>
    /// Values live only in this process's memory and only ints are kept, unlike Unity, which writes
    /// them to disk. A key set by one test is still there in the next.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> _ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return _ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            _ints[key] = value;
        }

        public static bool HasKey(string key)
        {
            return _ints.ContainsKey(key);
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android,
    }

    /// <summary>
    /// Unity's Application.platform is read-only; here it has a setter.
    /// </summary>
    public static class Application
    {
        /// <summary>This machine; a test may set another.</summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
    }

    public static class Mathf
    {
        public static float Floor(float f) { return (float)Math.Floor(f); }
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
        public static int Clamp(int value, int min, int max) { return Math.Max(min, Math.Min(max, value)); }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r; this.g = g; this.b = b; this.a = a;
        }

        public static Color white { get { return new Color(1, 1, 1); } }

        public override string ToString()
        {
            return $"RGBA({r}, {g}, {b}, {a})";
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x; this.y = y;
        }

        public static Vector2 zero { get { return new Vector2(0, 0); } }

        public override string ToString()
        {
            return $"({x}, {y})";
        }
    }

    public class Sprite : Object
    {
        public override string ToString()
        {
            return name;
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying never turns false again here, while Unity's clears once a non-looping system
        /// has finished.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Text assets are read from the shipped data in the program's Resources folder; a sprite is a
        /// blank placeholder named after its path.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            // Any sprite path gives a new blank sprite, even one with no asset behind it, where
            // Unity gives null.
            if (typeof(T) == typeof(Sprite))
                return (T)(Object)new Sprite { name = path };
            string file = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*").FirstOrDefault();
            return file == null ? null : (T)(Object)new TextAsset { name = path, text = File.ReadAllText(file) };
        }
    }

    public static class JsonUtility
    {
        /// <summary>Fills the public and [SerializeField] fields named in the JSON, as an asset would.</summary>
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            JsonConvert.PopulateObject(json, objectToOverwrite, new JsonSerializerSettings { ContractResolver = new SerializedFields() });
        }

        private class SerializedFields : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                return objectType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(f => f.IsPublic || f.GetCustomAttribute<SerializeField>() != null).Cast<MemberInfo>().ToList();
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                property.Writable = true;
                return property;
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName;
        public string menuName;
    }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Slider : MonoBehaviour
    {
        /// <summary>
        /// A plain field: Unity's Slider clamps value into its min and max range, while this one
        /// keeps whatever is set.
        /// </summary>
        public float value;
    }
}

namespace TMPro
{
    using UnityEngine;

    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text;
        public Color color = Color.white;
    }
}
