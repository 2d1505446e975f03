// Stand-in for the Unity engine (the host of the scripts in src/), not Unity itself: only the
// members that the project calls, and Host, the player loop that the example and the tests drive.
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
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
    }

    public class Object
    {
        public string name;

        // There are no scene loads here, so every object already lives for the whole run.
        public static void DontDestroyOnLoad(Object target) { }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        readonly List<Component> asleep = new List<Component>();

        public bool activeSelf { get; private set; } = true;
        public GameObject gameObject => this;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            Host.objects.Add(this);
        }

        /// <summary>
        /// Awake runs at once on an active object, else when the object is first activated, as in Unity.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            Host.components.Add(component);
            if (activeSelf) Host.Send(component, "Awake");
            else asleep.Add(component);
            return component;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (!value) return;
            foreach (var component in asleep.ToArray()) Host.Send(component, "Awake");
            asleep.Clear();
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Host.objects.FirstOrDefault(obj => obj.name == name);

        public void SendMessage(string methodName)
        {
            foreach (var component in components.ToArray()) Host.Send(component, methodName);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Runs the routine up to its first yield at once; Host resumes it on later frames.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(routine);
            coroutine.Step();
            if (!coroutine.done) Host.coroutines.Add(coroutine);
            return coroutine;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    /// <summary>
    /// Blank placeholder art: it has a name and nothing to draw.
    /// </summary>
    public class Sprite : Object { }

    public class RectTransform : Component { }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class Coroutine
    {
        readonly IEnumerator routine;
        internal bool done;

        internal Coroutine(IEnumerator routine) { this.routine = routine; }

        internal bool IsWaiting => routine.Current is WaitForSeconds wait ? Host.time < wait.end
            : routine.Current is Coroutine other && !other.done;

        internal void Step() { done = !routine.MoveNext(); }
    }

    public class WaitForSeconds
    {
        internal readonly float end;

        public WaitForSeconds(float seconds) { end = Host.time + seconds; }
    }

    public class AnimationClip
    {
        public float length;
        /// <summary>The function of the clip's animation event, sent to its GameObject when the clip ends.</summary>
        public string eventFunction;
    }

    public class Animation : Component
    {
        readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        AnimationClip clip, playing;
        float end;

        public bool isPlaying => playing != null;

        /// <summary>The first clip added is the default one that Play() plays.</summary>
        public void AddClip(AnimationClip clip, string newName)
        {
            clips[newName] = clip;
            this.clip ??= clip;
        }

        public void Play() => Play(clip);

        public void Play(string animation) => Play(clips.GetValueOrDefault(animation));

        void Play(AnimationClip clip)
        {
            if (clip == null) return;
            playing = clip;
            end = Host.time + clip.length;
        }

        internal void Tick()
        {
            if (playing == null || Host.time < end) return;
            var ended = playing;
            playing = null;
            if (ended.eventFunction != null) gameObject.SendMessage(ended.eventFunction);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Mathf
    {
        public static int Clamp(int value, int min, int max) => Math.Clamp(value, min, max);
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
    }

    public static class Application
    {
        public static string dataPath => Path.Combine(Directory.GetCurrentDirectory(), "Assets");
        public static string persistentDataPath => Directory.GetCurrentDirectory();

        public static void Quit() { Host.quit = true; }
    }

    /// <summary>
    /// Kept in PlayerPrefs.json under persistentDataPath, written by Save.
    /// </summary>
    public static class PlayerPrefs
    {
        static string path;
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs
        {
            get
            {
                var file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (file != path)
                {
                    path = file;
                    prefs = File.Exists(file) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
                }
                return prefs;
            }
        }

        internal static void Forget() { path = null; }

        public static string GetString(string key) => Prefs.TryGetValue(key, out var value) ? value : "";
        public static void SetString(string key, string value) { Prefs[key] = value; }
        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static void Save() { File.WriteAllText(path, JsonConvert.SerializeObject(Prefs)); }
    }

    /// <summary>
    /// Hands on to Newtonsoft.Json with Unity's rule: public fields and [SerializeField] fields, no properties.
    /// </summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings { ContractResolver = new FieldResolver() };

        public static string ToJson(object obj, bool prettyPrint = false)
            => JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, settings);

        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json, settings);

        class FieldResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
                => objectType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(field => field.IsPublic || field.IsDefined(typeof(SerializeField))).Cast<MemberInfo>().ToList();

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                property.Readable = property.Writable = true;
                return property;
            }
        }
    }

    /// <summary>
    /// The host's player loop on a simulated clock. Each frame starts the components that have not
    /// started, moves the clock on, ends the clips whose time is over and resumes the coroutines whose
    /// wait is over.
    /// </summary>
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly HashSet<Component> started = new HashSet<Component>();
        internal static bool quit;

        const float frameTime = 1f / 60f;
        public static float time { get; private set; }

        /// <summary>
        /// A new start of the program: no objects, the clock at 0, the saves read again from their file.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            components.Clear();
            coroutines.Clear();
            started.Clear();
            time = 0;
            quit = false;
            PlayerPrefs.Forget();
        }

        public static void Frame()
        {
            foreach (var component in components.ToArray())
            {
                if (started.Add(component) && Send(component, "Start") is IEnumerator routine)
                {
                    ((MonoBehaviour)component).StartCoroutine(routine);
                }
            }
            time += frameTime;
            foreach (var animation in components.OfType<Animation>().ToArray()) animation.Tick();
            foreach (var coroutine in coroutines.ToArray())
            {
                if (!coroutine.IsWaiting) coroutine.Step();
            }
            coroutines.RemoveAll(coroutine => coroutine.done);
        }

        /// <summary>
        /// Runs frames until no coroutine or clip is left, or Application.Quit is called.
        /// </summary>
        public static void Run()
        {
            do Frame();
            while (!quit && (coroutines.Count > 0 || components.OfType<Animation>().Any(animation => animation.isPlaying)));
        }

        internal static object Send(object target, string methodName)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null) return method.Invoke(target, null);
            }
            return null;
        }
    }
}
