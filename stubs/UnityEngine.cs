// Stand-in for the Unity engine (UnityEngine and its UI, Audio, Analytics and SceneManagement
// modules) and for the Android device behind AndroidJavaClass: a plain replacement, not a rebuild,
// with only the members the game's scripts call, doing what Unity does for those calls. The engine
// loop is EngineLoop, which the example host and the tests drive with simulated time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        // As in Unity, a destroyed object compares equal to null and converts to false.
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        public static Object FindObjectOfType(Type type)
        {
            return EngineLoop.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            EngineLoop.objects.Add(this);
        }

        public GameObject gameObject => this;
        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only the flag changes here; unlike Unity, no OnEnable or OnDisable is sent, and a first
        /// activation's Awake waits for the next Frame.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake runs at the next Frame here, not during AddComponent as in Unity for an active
            // object.
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        /// <summary>
        /// Only an exact name matches here; Unity also accepts a path with slashes.
        /// </summary>
        public static GameObject Find(string name) => EngineLoop.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => EngineLoop.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>
        /// The routine is not tied to this behaviour here, so deactivating its object does not stop
        /// it, unlike Unity.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => EngineLoop.StartCoroutine(routine);
        public void Invoke(string methodName, float time) => EngineLoop.invokes.Add((this, methodName, Time.time + time));

        // Unity calls its messages and invoked methods by name, private ones too.
        internal void SendMessage(string methodName)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    /// <summary>
    /// The player loop: Awake, Start and Update, invoked methods and coroutines, one frame of
    /// 1/60 s at a time.
    /// </summary>
    public static class EngineLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(IEnumerator routine, float time)> routines = new List<(IEnumerator, float)>();

        /// <summary>Destroys every object of the scene, as loading a new scene does.</summary>
        public static void NewScene()
        {
            foreach (GameObject o in objects)
            {
                o.components.OfType<MonoBehaviour>().Where(b => b.awoken).ToList().ForEach(b => b.SendMessage("OnDestroy"));
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            invokes.Clear();
            routines.Clear();
        }

        public static void Run(float seconds)
        {
            for (int frame = 0; frame < Mathf.RoundToInt(seconds / Time.deltaTime); frame++)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            Time.frameCount++;
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken && b.gameObject.activeInHierarchy))
            {
                b.awoken = true;
                b.SendMessage("Awake");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started && b.enabled && b.gameObject.activeInHierarchy))
            {
                b.started = true;
                b.SendMessage("Start");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started && b.enabled && b.gameObject.activeInHierarchy))
            {
                b.SendMessage("Update");
            }
            foreach (var invoke in invokes.Where(i => Due(i.time)).ToList())
            {
                invokes.Remove(invoke);
                invoke.target.SendMessage(invoke.method);
            }
            foreach (var routine in routines.Where(r => Due(r.time)).ToList())
            {
                routines.Remove(routine);
                StartCoroutine(routine.routine);
            }
        }

        // Steps a coroutine to its next yield and keeps it until the time that yield asks for.
        internal static void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                float wait = routine.Current switch
                {
                    WaitForSeconds w => w.seconds,
                    WaitForSecondsRealtime r => r.seconds,
                    _ => Time.deltaTime / 2
                };
                routines.Add((routine, Time.time + wait));
            }
        }

        // The condition is checked one frame at a time; a small margin absorbs float rounding.
        static bool Due(float time) => Time.time >= time - 0.0001f;

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
    }

    public static class Time
    {
        public static int frameCount { get; internal set; }
        public static float deltaTime => 1f / 60;
        public static float time => frameCount * deltaTime;
        /// <summary>
        /// Unlike Unity, this is simulated game time, not wall-clock time.
        /// </summary>
        public static float realtimeSinceStartup => time;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    // There is no time scale here, so real time runs as game time.
    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) => seconds = time;
    }

    public class WaitForFixedUpdate
    {
    }

    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// A plain field here: moving a parent does not move its children, unlike Unity's world
        /// position.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);
        public Vector3 eulerAngles => rotation.eulerAngles;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.GetValueOrDefault(name);
        /// <summary>
        /// The trigger stays set here, while Unity resets a trigger once a transition uses it.
        /// </summary>
        public void SetTrigger(string name) => parameters[name] = true;
    }

    public class Renderer : Component
    {
        Material[] instances;
        public bool enabled = true;
        public Material[] sharedMaterials = new Material[0];

        // Each renderer makes its own copies of its materials on the first read, as Unity does.
        public Material[] materials => instances ??= sharedMaterials.Select(m => new Material(m) { name = m.name + " (Instance)" }).ToArray();
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class CapsuleCollider : Collider
    {
    }

    public class WheelCollider : Collider
    {
        public float suspensionDistance;
    }

    public enum RigidbodyInterpolation
    {
        None,
        Interpolate
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public bool isKinematic;
        public RigidbodyInterpolation interpolation;
        public Vector3 velocity;
        public Vector3 angularVelocity;
    }

    public class Projector : Behaviour
    {
    }

    public class Camera : Behaviour
    {
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public Color color = Color.white;

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            textures = new Dictionary<string, Texture>(source.textures);
        }

        public void SetTexture(string name, Texture value) => textures[name] = value;
        public Texture mainTexture { get => textures.GetValueOrDefault("_MainTex"); set => textures["_MainTex"] = value; }
    }

    public class Texture : Object
    {
    }

    public class Sprite : Object
    {
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1);
        public static Color gray => new Color(0.5f, 0.5f, 0.5f);
        /// <summary>
        /// Exact per-channel equality here, unlike Unity, whose Color equality tolerates tiny
        /// differences.
        /// </summary>
        public static bool operator ==(Color x, Color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
        public static bool operator !=(Color x, Color y) => !(x == y);
        public override bool Equals(object o) => o is Color c && c == this;
        public override int GetHashCode() => (r, g, b, a).GetHashCode();
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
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

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        // Unity turns about z, then x, then y.
        public static Quaternion Euler(float x, float y, float z)
        {
            float half = MathF.PI / 360;
            float cx = MathF.Cos(x * half), sx = MathF.Sin(x * half);
            float cy = MathF.Cos(y * half), sy = MathF.Sin(y * half);
            float cz = MathF.Cos(z * half), sz = MathF.Sin(z * half);
            return new Quaternion(cz * cy * sx + cx * sy * sz, cz * cx * sy - cy * sx * sz, cx * cy * sz - sx * sy * cz, cx * cy * cz + sx * sy * sz);
        }

        public Vector3 eulerAngles
        {
            get
            {
                float ex = MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1));
                float ey = MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
                float ez = MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
                return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
            }
        }

        static float Degrees(float radians) => (radians * 180 / MathF.PI % 360 + 360) % 360;

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            Quaternion q = new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
            float length = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
        }
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }

    public static class Application
    {
        /// <summary>
        /// Nothing reads this here; frames always last 1/60 s, unlike Unity, where it sets the
        /// frame rate.
        /// </summary>
        public static int targetFrameRate;

        /// <summary>Set by Quit, so that the host knows to stop.</summary>
        public static bool quitCalled;

        /// <summary>
        /// Only prints the address, where Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            quitCalled = true;
        }
    }

    /// <summary>
    /// Keeps the prefs in PlayerPrefs.txt in the working directory, one "key, type, value" line a
    /// key, so that the next start sees what the last one saved.
    /// </summary>
    public static class PlayerPrefs
    {
        const string File = "PlayerPrefs.txt";
        static readonly Dictionary<string, object> prefs = Load();

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => prefs.GetValueOrDefault(key) is int v ? v : defaultValue;
        public static float GetFloat(string key) => GetFloat(key, 0);
        public static float GetFloat(string key, float defaultValue) => prefs.GetValueOrDefault(key) is float v ? v : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);

        public static void DeleteAll()
        {
            prefs.Clear();
            Save();
        }

        static void Set(string key, object value)
        {
            prefs[key] = value;
            // Every change is written to disk at once here, while Unity writes prefs on Save or on
            // quitting.
            Save();
        }

        static void Save()
        {
            System.IO.File.WriteAllLines(File, prefs.Select(p => string.Join("\t", p.Key, p.Value is int ? "i" : "f", Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
        }

        static Dictionary<string, object> Load()
        {
            return (System.IO.File.Exists(File) ? System.IO.File.ReadAllLines(File) : new string[0])
                .Select(l => l.Split('\t'))
                .ToDictionary(p => p[0], p => p[1] == "i" ? (object)int.Parse(p[2], CultureInfo.InvariantCulture) : float.Parse(p[2], CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// Stand-in for the Android device: answers the package manager calls with the names in
    /// installedPackages, empty unless filled.
    /// </summary>
    public class AndroidJavaObject : IDisposable
    {
        public static readonly List<string> installedPackages = new List<string>();
        readonly object value;

        internal AndroidJavaObject(object value) => this.value = value;

        public T Call<T>(string methodName, params object[] args)
        {
            object result = methodName switch
            {
                "getPackageManager" => this,
                "getInstalledPackages" => new AndroidJavaObject(installedPackages.ToList()),
                "size" => ((List<string>)value).Count,
                "get" => new AndroidJavaObject(((List<string>)value)[(int)args[0]]),
                _ => throw new NotSupportedException(methodName)
            };
            return (T)result;
        }

        // The only field read is a package's packageName.
        public T Get<T>(string fieldName) => (T)value;

        // No Java reference lies behind this object, so there is nothing to release.
        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        // The only static read is UnityPlayer.currentActivity.
        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(null);
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    public class Button : Behaviour
    {
        public Image image => GetComponent<Image>();
    }

    public class Slider : Behaviour
    {
        /// <summary>
        /// A plain field here; Unity clamps the value to the slider's range and raises
        /// onValueChanged.
        /// </summary>
        public float value;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        /// <summary>
        /// Any name is stored and true returned here, while Unity returns false for a parameter the
        /// mixer does not expose.
        /// </summary>
        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => parameters.TryGetValue(name, out value);
    }
}

namespace UnityEngine.Analytics
{
    public class AnalyticsTracker : Behaviour
    {
        public string eventName;
        /// <summary>
        /// Only prints the event name; no analytics event is sent.
        /// </summary>
        public void TriggerEvent() => Console.WriteLine("Analytics: " + eventName);
    }
}

namespace UnityEngine.SceneManagement
{
}
