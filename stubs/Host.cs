// Stand-in for the Unity player loop: the host side of the engine stand-in, not Unity API. The
// example host and the tests use it to register scene builders, run frames of game time and give
// input (keys, touches, pointer down and up).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        /// Game time of one frame; Setup makes it 1/60 s, a test may slow it to a phone's 1/30 s.
        public static float FrameTime;
        static readonly object sync = new object();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<KeyValuePair<double, Action>> invokes = new List<KeyValuePair<double, Action>>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<KeyCode> pressed = new List<KeyCode>(), released = new List<KeyCode>();
        static double now;
        internal static bool makingPrefab;
        internal static string pendingScene;
        internal static bool quit;

        class Routine { public MonoBehaviour owner; public IEnumerator body; public object wait; public double resumeAt; }

        public static bool Quitting { get { return quit; } }
        public static string CurrentScene { get; private set; }

        public static void Setup(RuntimePlatform platform, string dataPath, string persistentDataPath, int width, int height)
        {
            Clear();
            Application.platform = platform;
            Application.dataPath = dataPath;
            Application.persistentDataPath = persistentDataPath;
            Screen.width = width;
            Screen.height = height;
            FrameTime = 1f / 60f;
            now = 0;
            Time.time = 0;
            quit = false;
        }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        /// Destroys the current scene and builds the one registered under the name; an unknown name
        /// is logged as an error and the scene stays, as in Unity.
        public static void LoadScene(string name)
        {
            pendingScene = null;
            Action build;
            if (!scenes.TryGetValue(name, out build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            Clear();
            CurrentScene = name;
            build();
        }

        static void Clear()
        {
            foreach (GameObject go in SceneObjects()) if (go.transform.parent == null) Object.Destroy(go);
            lock (sync) { objects.Clear(); invokes.Clear(); routines.Clear(); }
            Input.down.Clear(); Input.held.Clear(); Input.up.Clear(); Input.touches.Clear();
            pressed.Clear(); released.Clear();
            pendingScene = null;
        }

        public static GameObject[] SceneObjects() { lock (sync) return objects.ToArray(); }

        public static void SetStateLength(Animator animator, float seconds) { animator.stateLength = seconds; }

        public static IDictionary<string, bool> Bools(Animator animator) { return animator.bools; }

        public static void Frame()
        {
            now += FrameTime;
            Time.time = (float)now;
            Time.deltaTime = FrameTime;
            Input.down.Clear(); Input.up.Clear();
            foreach (KeyCode k in pressed) { Input.down.Add(k); Input.held.Add(k); }
            foreach (KeyCode k in released) { Input.up.Add(k); Input.held.Remove(k); }
            pressed.Clear(); released.Clear();

            MonoBehaviour[] scripts = Live().ToArray();
            foreach (MonoBehaviour b in scripts.Where(b => Alive(b) && !b.started)) { b.started = true; Send(b, "Start"); }
            foreach (MonoBehaviour b in scripts.Where(b => Alive(b) && b.started)) Send(b, "Update");
            foreach (GameObject go in SceneObjects().Where(go => go.activeInHierarchy))
                foreach (Component c in go.components.ToArray()) c.Tick(FrameTime);

            KeyValuePair<double, Action>[] due;
            lock (sync) { due = invokes.Where(i => i.Key <= now + 1e-6).ToArray(); invokes.RemoveAll(i => i.Key <= now + 1e-6); }
            foreach (KeyValuePair<double, Action> call in due) call.Value();
            Routine[] ready;
            lock (sync) ready = routines.ToArray();
            foreach (Routine r in ready) if (r.resumeAt <= now + 1e-6) Step(r);

            foreach (MonoBehaviour b in Live().ToArray()) Send(b, "OnWillRenderObject");
            Input.touches.Clear();
            if (pendingScene != null) LoadScene(pendingScene);
        }

        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < frames && !quit; i++) Frame();
        }

        /// Presses the key for one frame and releases it the next.
        public static void Key(KeyCode key)
        {
            pressed.Add(key);
            Frame();
            released.Add(key);
            Frame();
        }

        /// One touch that ends at the screen point (origin bottom left), seen for one frame.
        public static void Touch(float x, float y)
        {
            Input.touches.Add(new Touch { position = new Vector2(x, y), phase = TouchPhase.Ended });
            Frame();
        }

        /// Calls OnPointerDown of the object's enabled scripts; false when it is not active.
        public static bool PointerDown(GameObject go)
        {
            if (!go || !go.activeInHierarchy) return false;
            foreach (IPointerDownHandler h in go.components.OfType<IPointerDownHandler>().Where(h => ((Behaviour)h).enabled).ToArray())
                Guard(() => h.OnPointerDown(new PointerEventData()));
            return true;
        }

        /// Calls OnPointerUp of the object's enabled scripts, then clicks its Button if enabled.
        public static bool PointerUp(GameObject go)
        {
            if (!go || !go.activeInHierarchy) return false;
            foreach (IPointerUpHandler h in go.components.OfType<IPointerUpHandler>().Where(h => ((Behaviour)h).enabled).ToArray())
                Guard(() => h.OnPointerUp(new PointerEventData()));
            Button button = go.GetComponent<Button>();
            if (button && button.enabled && go.activeInHierarchy) button.onClick.Invoke();
            return true;
        }

        /// Pointer down, one frame, pointer up, one frame.
        public static bool Tap(GameObject go)
        {
            if (!PointerDown(go)) return false;
            Frame();
            PointerUp(go);
            Frame();
            return true;
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return SceneObjects().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>().ToArray());
        }

        static bool Alive(MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

        internal static void AddObject(GameObject go) { if (!makingPrefab) lock (sync) objects.Add(go); }

        internal static void RemoveObject(GameObject go) { lock (sync) objects.Remove(go); }

        internal static void Awake(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && !b.awoken) { b.awoken = true; Send(b, "Awake"); }
        }

        /// Calls the named message if the script's class or a base class declares it, private
        /// ones included; an exception is logged and the frame goes on.
        internal static void Send(MonoBehaviour b, string message)
        {
            for (Type t = b.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null) { Guard(() => m.Invoke(b, null)); return; }
            }
        }

        static void Guard(Action action)
        {
            try { action(); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (Exception e) { Debug.LogException(e); }
        }

        internal static void AddInvoke(MonoBehaviour b, string method, float delay)
        {
            lock (sync) invokes.Add(new KeyValuePair<double, Action>(now + delay, () => { if (b) Send(b, method); }));
        }

        internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator body)
        {
            Routine r = new Routine { owner = b, body = body };
            lock (sync) routines.Add(r);
            Step(r);
            return new Coroutine();
        }

        static void Step(Routine r)
        {
            bool more = false;
            if (r.owner) Guard(() => more = r.body.MoveNext());
            if (!more) { lock (sync) routines.Remove(r); return; }
            r.wait = r.body.Current;
            WaitForSeconds w = r.wait as WaitForSeconds;
            r.resumeAt = now + (w != null ? w.seconds : FrameTime);
        }
    }
}
