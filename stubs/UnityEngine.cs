// Stand-in for the Unity engine (UnityEngine): only the types and members the scripts call, doing
// what Unity does where the scripts depend on it. Unity is not rebuilt; nothing is rendered. The
// host side (scene builders, the frame loop, input) is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && IsNull(this); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static void Destroy(Object o)
        {
            // Destroys at once, while Unity waits until the end of the current frame's updates; a
            // component other than a GameObject is only marked destroyed and stays in its object's
            // list, where GetComponent still returns it though it compares equal to null, while
            // Unity removes it.
            if (IsNull(o)) return;
            GameObject go = o as GameObject;
            if (go != null) go.DestroyTree();
            else o.destroyed = true;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject go = original as GameObject;
            if (go == null) throw new NotSupportedException("the stand-in instantiates GameObjects only");
            return go.CloneTree(null) as T;
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Host.SceneObjects())
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c) && go.activeInHierarchy) return c;
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab;
        bool active = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            Host.AddObject(this);
            foreach (Type t in components) AddComponent(t);
        }

        internal static GameObject Prefab(string name)
        {
            Host.makingPrefab = true;
            try { GameObject go = new GameObject(name); go.prefab = true; return go; }
            finally { Host.makingPrefab = false; }
        }

        public Transform transform { get; private set; }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && !prefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy) Host.Awake(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) WakeTree();
        }

        void WakeTree()
        {
            if (!activeInHierarchy) return;
            foreach (Component c in components.ToArray()) Host.Awake(c);
            foreach (Transform child in transform.children.ToArray()) child.gameObject.WakeTree();
        }

        internal void DestroyTree()
        {
            foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyTree();
            if (transform.parent != null) transform.parent.children.Remove(transform);
            destroyed = true;
            foreach (Component c in components) c.destroyed = true;
            Host.RemoveObject(this);
        }

        internal GameObject CloneTree(Transform parent)
        {
            // Copies only the tree, the component types and the local positions: field values
            // start fresh, unlike Unity, which copies serialized fields.
            GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name);
            copy.transform.SetParent(parent);
            copy.transform.localPosition = transform.localPosition;
            foreach (Component c in components) if (!(c is Transform)) copy.AddComponent(c.GetType());
            foreach (Transform child in transform.children) child.gameObject.CloneTree(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public virtual Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        internal virtual void Tick(float deltaTime) { }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) { Debug.Log(message); }

        public void Invoke(string methodName, float time) { Host.AddInvoke(this, methodName, time); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
    }

    public sealed class Coroutine { }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public override Transform transform { get { return this; } }
        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }
        public Vector3 localPosition { get; set; }
        public Vector3 forward { get; set; } = new Vector3(0, 0, 1);

        public Vector3 position
        {
            // Position adds parent offsets only; Unity also applies the parents' rotation and
            // scale, and forward here is a stored value that no rotation changes.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public void SetParent(Transform newParent)
        {
            bool was = gameObject.activeInHierarchy;
            if (parentTransform != null) parentTransform.children.Remove(this);
            // The local position is kept, so the world position moves with the new parent; Unity's
            // SetParent(Transform) keeps the world position instead.
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            if (!was && gameObject.activeInHierarchy) gameObject.SetActive(true);
        }

        public Transform GetChild(int index) { return children[index]; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public override string ToString() { return "(" + x + ", " + y + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
        public static float Magnitude(Vector3 v) { return v.magnitude; }
        public static float SqrMagnitude(Vector3 v) { return v.x * v.x + v.y * v.y + v.z * v.z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
        public override string ToString() { return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ", " + z.ToString("0.0") + ")"; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// Like Unity's int form, the upper bound is left out.
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        public static void LogException(Exception e) { Console.WriteLine("Exception: " + e); }
    }

    public static class Screen
    {
        public static int width { get; internal set; }
        public static int height { get; internal set; }
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }

    public enum KeyCode { None, Backspace, Tab, Return, Escape, Space, Menu, Home }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static readonly List<Touch> touches = new List<Touch>();
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public static class Application
    {
        public static RuntimePlatform platform { get; internal set; }
        public static string persistentDataPath { get; internal set; }
        public static string dataPath { get; internal set; }

        public static void Quit()
        {
            foreach (GameObject go in Host.SceneObjects())
                foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>()) Host.Send(b, "OnApplicationQuit");
            Host.quit = true;
        }

        /// Writes a blank 1 x 1 PNG: nothing is rendered here.
        public static void CaptureScreenshot(string filename)
        {
            File.WriteAllBytes(Path.Combine(persistentDataPath, filename), Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4//8/AAX+Av4N70a4AAAAAElFTkSuQmCC"));
        }
    }

    /// Reads file:// and jar:file://PACKAGE!/ENTRY addresses, PACKAGE being a folder that stands in
    /// for the Android package.
    public sealed class WWW
    {
        public WWW(string url)
        {
            // Reads synchronously, so isDone is true as soon as the object exists, while Unity
            // loads in the background; a URL without a file scheme is read as a local path, so an
            // http address ends in error rather than a download.
            string path = url.StartsWith("jar:file://") ? url.Substring(11).Replace("!/", "/") : url.StartsWith("file://") ? url.Substring(7) : url;
            try { bytes = File.ReadAllBytes(path); } catch (Exception e) { error = e.Message; }
            isDone = true;
        }

        public byte[] bytes { get; private set; }
        public string error { get; private set; }
        public bool isDone { get; private set; }
    }

    public sealed class Sprite : Object { }

    public sealed class AudioClip : Object { }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// The art is missing: each path gives one blank placeholder named by the path.
        public static T Load<T>(string path) where T : Object
        {
            string key = typeof(T).Name + ":" + path;
            Object asset;
            // Unity gives null for a path with no asset; here one placeholder per type and path is
            // made and cached, and made again once destroyed.
            if (!assets.TryGetValue(key, out asset) || asset == null)
            {
                asset = typeof(T) == typeof(GameObject) ? GameObject.Prefab(path) : (Object)Activator.CreateInstance(typeof(T), true);
                asset.name = path;
                assets[key] = asset;
            }
            return (T)asset;
        }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool mute { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true once Play is called, with or without a clip; in Unity it turns
        /// false when the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime { get; internal set; }
    }

    public sealed class Animator : Behaviour
    {
        internal readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        internal float stateLength = 1f;
        float stateTime;

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { bool b; return bools.TryGetValue(name, out b) && b; }
        public void PlayInFixedTime(string stateName, int layer, float fixedTime) { stateTime = fixedTime; }
        public void Play(int stateNameHash) { stateTime = 0; }
        /// <summary>
        /// normalizedTime is the seconds spent in the state over stateLength (1 s unless set
        /// through Host): 2.5 s at length 10 gives 0.25; state names, hashes and layers are
        /// ignored.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { normalizedTime = stateTime / stateLength }; }
        internal override void Tick(float deltaTime) { if (enabled) stateTime += deltaTime; }
    }

    /// The Android activity behind AndroidJavaClass: a billing service is not rebuilt, so a call is
    /// logged and answered unpaid, that is never called back.
    public class AndroidJavaObject
    {
        protected readonly string className;
        public AndroidJavaObject(string className) { this.className = className; }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("AndroidJavaObject " + className + "." + methodName + "(" + string.Join(", ", args) + "): unpaid");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
        public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(className + "." + fieldName); }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }

        /// A listener's exception is logged and the others still run, as in Unity.
        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                try { call(); } catch (Exception e) { Debug.LogException(e); }
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
    }

    public class Text : Behaviour
    {
        public string text { get; set; }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }

    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// The scene changes at the end of the frame.
        public static void LoadScene(string sceneName) { Host.pendingScene = sceneName; }
    }
}
