// Stand-in for the game engine's core (UnityEngine): objects, components, behaviours, transforms,
// coroutines, time, prefs, input, screen, GUI and the application. Plain and in memory; the engine's
// player is played by UnityEngine.Host (Host.cs), which calls the scripts' messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int ids;
        internal readonly int id = ++ids;
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static void Destroy(Object obj) { Host.QueueDestroy(obj); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only the whole GameObject goes to Host.Clone, and the given component's type is
            // dropped, whereas Unity returns the clone's matching component.
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            return Host.Clone(source, position, rotation);
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => id;
        /// <summary>
        /// Gives the bare name, where Unity also appends the object's type in brackets.
        /// </summary>
        public override string ToString() => name;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool self = true;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public bool activeSelf => self;
        public bool activeInHierarchy => self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (self == value) return;
            bool was = activeInHierarchy;
            self = value;
            if (was != activeInHierarchy) Host.ActivationChanged(this, !was);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy && c is Behaviour b) Host.Wake(b);
            return c;
        }

        public void SendMessage(string methodName)
        {
            foreach (Behaviour b in components.OfType<Behaviour>().ToList()) Host.Send(b, methodName);
        }

        /// <summary>
        /// Matches the whole name only; unlike Unity, a slash path is not split into parent and
        /// child names.
        /// </summary>
        public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Host.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool on = true;
        internal bool awake, started;

        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                if (awake && gameObject.activeInHierarchy) Host.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public sealed class Coroutine { }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { Host.AddInvoke(this, methodName, time, -1); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke(string methodName) { Host.CancelInvoke(this, methodName); }
        public bool IsInvoking(string methodName) => Host.IsInvoking(this, methodName);
        public Coroutine StartCoroutine(IEnumerator routine) { Host.StartRoutine(this, routine); return new Coroutine(); }
        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Host.Send(this, methodName));
        public static void print(object message) { Debug.Log(message); }
    }

    public enum Space { World, Self }

    /// <summary>World position and rotation; no parent transform is applied to either.</summary>
    public class Transform : Component, IEnumerable
    {
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 forward => rotation * Vector3.forward;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public Transform parent
        {
            get { return up; }
            set
            {
                bool was = gameObject.activeInHierarchy;
                up?.children.Remove(this);
                up = value;
                up?.children.Add(this);
                if (was != gameObject.activeInHierarchy) Host.ActivationChanged(gameObject, !was);
            }
        }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            if (d.sqrMagnitude > 0) rotation = Quaternion.LookRotation(d);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }
        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            Quaternion q = Quaternion.Euler(eulers);
            rotation = relativeTo == Space.Self ? rotation * q : q * rotation;
        }

        public void Translate(Vector3 translation) { position += rotation * translation; }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }

    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        /// <summary>The frame's step times timeScale, fixed when the frame begins.</summary>
        public static float deltaTime { get; internal set; }
        /// <summary>Scaled time since the start; Invoke and WaitForSeconds count it.</summary>
        public static float time { get; internal set; }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        /// <summary>
        /// Values live only in this dictionary for the run; Unity also stores them on disk between
        /// runs.
        /// </summary>
        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) { values[key] = value; }
        public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0;
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void DeleteKey(string key) { values.Remove(key); }
        public static bool HasKey(string key) => values.ContainsKey(key);
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int width { get; set; } = 1024;
        public static int height { get; set; } = 768;
        public static int sleepTimeout { get; set; }
    }

    public static class Application
    {
        /// <summary>Every address the game asked to open, in order.</summary>
        public static readonly List<string> OpenedURLs = new List<string>();
        public static void OpenURL(string url) { OpenedURLs.Add(url); }
        public static string loadedLevelName => Host.activeScene;
    }

    public enum AndroidActivityIndicatorStyle { DontShow = -1, Large = 0, InversedLarge = 1, Small = 2, InversedSmall = 3 }

    public static class Handheld
    {
        public static AndroidActivityIndicatorStyle IndicatorStyle { get; internal set; } = AndroidActivityIndicatorStyle.DontShow;
        public static bool IndicatorStarted { get; internal set; }
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { IndicatorStyle = style; }
        public static void StartActivityIndicator() { IndicatorStarted = true; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        /// <summary>
        /// Empty here; Unity draws these lines in the editor's scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public class Material : Object { }
    public class Texture : Object { }
    public class GUIStyle { }

    public static class RenderSettings
    {
        public static Color ambientLight { get; set; }
        public static Material skybox { get; set; }
    }

    public enum KeyCode { None = 0, Mouse0 = 323 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        internal static bool down, up;
        internal static Vector3 mouse;
        internal static Touch[] current = new Touch[0];
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition => mouse;
        /// <summary>
        /// Only Fire1 can read as pressed, from the same flag as Mouse0; Unity reads any button set
        /// up in its input settings.
        /// </summary>
        public static bool GetButtonDown(string buttonName) => buttonName == "Fire1" && down;
        public static bool GetKeyDown(KeyCode key) => key == KeyCode.Mouse0 && down;
        public static bool GetKeyUp(KeyCode key) => key == KeyCode.Mouse0 && up;
        /// <summary>
        /// An unset axis gives 0 here, where Unity throws for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
        public static Touch[] touches => (Touch[])current.Clone();
        public static int touchCount => current.Length;
        public static Touch GetTouch(int index) => current[index];
    }

    /// <summary>Immediate-mode GUI: a button is pressed in the frame a click goes down inside it.</summary>
    public static class GUI
    {
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

        /// <summary>
        /// The text and style are ignored, and the button fires on the press, where Unity's
        /// GUI.Button answers true on the release.
        /// </summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            if (!Input.down) return false;
            // GUI y runs down from the top of the screen.
            var p = new Vector3(Input.mouse.x, Screen.height - Input.mouse.y, 0);
            Vector3 a = matrix.MultiplyPoint(new Vector3(position.x, position.y, 0));
            Vector3 b = matrix.MultiplyPoint(new Vector3(position.x + position.width, position.y + position.height, 0));
            return p.x >= Math.Min(a.x, b.x) && p.x <= Math.Max(a.x, b.x) && p.y >= Math.Min(a.y, b.y) && p.y <= Math.Max(a.y, b.y);
        }

        public static void DrawTexture(Rect position, Texture image) { }
    }
}
