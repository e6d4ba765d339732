// Stand-in for the Unity engine's player loop. EngineHost is stand-in-only (not a Unity class): the host
// (the example or a test) steps frames through it and resets everything between runs. The loop keeps
// Unity's order: Awake on activation, Start before a component's first update, FixedUpdate, physics,
// Update, invokes and coroutines, end of frame, then destroys and a pending scene load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly List<(Object obj, double time)> pendingDestroys = new List<(Object, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool endOfFramePhase;
        internal static string pendingScene;

        internal static void Register(GameObject go) { Objects.Add(go); }

        /// <summary>A prefab asset: not in any scene, so nothing on it wakes, updates or is found by tag; Instantiate copies it into the scene.</summary>
        public static GameObject CreatePrefab(string name)
        {
            var go = new GameObject(name) { isAsset = true };
            Objects.Remove(go);
            return go;
        }

        /// <summary>Destroys every object and clears time, input, player prefs, the scene and the stand-ins' records.</summary>
        public static void Reset()
        {
            foreach (GameObject go in Objects.ToList())
            {
                DestroyNow(go);
            }
            Objects.Clear();
            pendingDestroys.Clear();
            pendingScene = null;
            SceneManager.Reset();
            Time.Reset();
            Input.Reset();
            PlayerPrefs.DeleteAll();
            Social.Reported.Clear();
            Screen.width = 1920;
            Screen.height = 1080;
            Random.InitState(0);
            RenderTexture.active = null;
            EasyMobile.Advertising.ResetRecords();
        }

        /// <summary>Runs frames of dt seconds until the given time has passed.</summary>
        public static void Run(float seconds, float dt = 0.02f)
        {
            double end = Time.timeAsDouble + seconds - dt / 2;
            while (Time.timeAsDouble < end)
            {
                Frame(dt);
            }
        }

        /// <summary>One frame of dt seconds; dt is also the fixed step.</summary>
        public static void Frame(float dt = 0.02f)
        {
            Time.Advance(dt);
            Input.BeginFrame();
            RunStarts();
            ForEachLive(mb => Call(mb, "FixedUpdate"));
            // Bodies are only moved: no collisions are resolved and no OnCollisionEnter2D or
            // OnTriggerEnter2D messages are sent, unlike Unity's physics step.
            foreach (Rigidbody2D rb in Live<Rigidbody2D>())
            {
                rb.Step(dt);
            }
            RunStarts();
            ForEachLive(mb => Call(mb, "Update"));
            ForEachLive(RunInvokes, false);
            ForEachLive(mb => RunCoroutines(mb, false), false);
            ForEachLive(mb => Call(mb, "LateUpdate"));
            endOfFramePhase = true;
            ForEachLive(mb => RunCoroutines(mb, true), false);
            endOfFramePhase = false;
            foreach (var d in pendingDestroys.Where(d => d.time <= Time.timeAsDouble).ToList())
            {
                pendingDestroys.Remove(d);
                DestroyNow(d.obj);
            }
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                foreach (GameObject go in Objects.Where(g => g.transform.parent == null && !g.dontDestroyOnLoad).ToList())
                {
                    DestroyNow(go);
                }
                SceneManager.Loaded(scene);
            }
            Input.EndFrame();
        }

        static IEnumerable<T> Live<T>() where T : Component
        {
            return Objects.ToList().Where(g => g.IsLive).SelectMany(g => g.GetComponents<T>()).ToList();
        }

        static void ForEachLive(Action<MonoBehaviour> action, bool enabledOnly = true)
        {
            foreach (MonoBehaviour mb in Live<MonoBehaviour>())
            {
                if (mb.started && mb.gameObject.IsLive && !mb.destroyed && (!enabledOnly || mb.enabled))
                {
                    action(mb);
                }
            }
        }

        static void RunStarts()
        {
            List<MonoBehaviour> pending;
            while ((pending = Live<MonoBehaviour>().Where(mb => mb.awoken && !mb.started && mb.enabled).ToList()).Count > 0)
            {
                foreach (MonoBehaviour mb in pending)
                {
                    if (!mb.started && mb.gameObject.IsLive)
                    {
                        mb.started = true;
                        Call(mb, "Start");
                    }
                }
            }
        }

        internal static void AwakeTree(GameObject go)
        {
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
            {
                if (go.IsLive)
                {
                    AwakeOne(mb);
                }
            }
            foreach (Transform child in go.transform)
            {
                if (child.gameObject.IsLive)
                {
                    AwakeTree(child.gameObject);
                }
            }
        }

        internal static void AwakeOne(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo found))
            {
                for (Type t = type; t != null && found == null; t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                }
                methods[(type, name)] = found;
            }
            return found;
        }

        static void Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null)
            {
                return;
            }
            try
            {
                object result = m.Invoke(mb, null);
                if (result is IEnumerator routine && name == "Start")
                {
                    mb.StartCoroutine(routine);
                }
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        static void RunInvokes(MonoBehaviour mb)
        {
            foreach (var inv in mb.invokes.ToList())
            {
                if (inv.time > Time.timeAsDouble + 1e-6 || !mb.invokes.Contains(inv) || !mb.gameObject.IsLive)
                {
                    continue;
                }
                mb.invokes.Remove(inv);
                if (inv.rate > 0)
                {
                    mb.invokes.Add((inv.method, inv.time + inv.rate, inv.rate));
                }
                Call(mb, inv.method);
            }
        }

        static void RunCoroutines(MonoBehaviour mb, bool endOfFrame)
        {
            foreach (Coroutine co in mb.coroutines.ToList())
            {
                if (co.done || co.atEndOfFrame != endOfFrame || co.readyFrame > Time.frameCount || co.readyTime > Time.timeAsDouble + 1e-6
                    || (co.waitingFor != null && !co.waitingFor.done))
                {
                    continue;
                }
                Resume(co);
            }
        }

        internal static void Resume(Coroutine co)
        {
            co.waitingFor = null;
            co.readyTime = 0;
            co.atEndOfFrame = false;
            while (!co.done)
            {
                IEnumerator top = co.stack.Peek();
                if (!top.MoveNext())
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0)
                    {
                        co.done = true;
                        co.owner.coroutines.Remove(co);
                    }
                    continue;
                }
                switch (top.Current)
                {
                    case IEnumerator nested:
                        co.stack.Push(nested);
                        continue;
                    case WaitForSeconds wait:
                        co.readyTime = Time.timeAsDouble + wait.seconds;
                        co.readyFrame = Time.frameCount + 1;
                        break;
                    case WaitForEndOfFrame _:
                        co.atEndOfFrame = true;
                        co.readyFrame = Time.frameCount + (Time.inFrame && !endOfFramePhase ? 0 : 1);
                        break;
                    case Coroutine other:
                        co.waitingFor = other;
                        co.readyFrame = Time.frameCount;
                        break;
                    default:
                        co.readyFrame = Time.frameCount + 1;
                        break;
                }
                return;
            }
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            pendingDestroys.Add((obj, Time.timeAsDouble + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform)
                {
                    DestroyNow(child.gameObject);
                }
                // Components are only flagged and their coroutines stopped; Unity also calls
                // OnDisable and OnDestroy on each MonoBehaviour, which DestroyNow does not.
                foreach (Component c in go.components)
                {
                    c.destroyed = true;
                    (c as MonoBehaviour)?.StopAllCoroutines();
                }
                go.transform.parent?.children.Remove(go.transform);
                Objects.Remove(go);
            }
            else if (obj is Component comp)
            {
                (comp as MonoBehaviour)?.StopAllCoroutines();
                comp.gameObject.components.Remove(comp);
            }
        }
    }

    public static class Time
    {
        internal static double timeAsDouble;
        internal static bool inFrame;

        public static float time { get { return (float)timeAsDouble; } }
        public static float deltaTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            frameCount++;
            timeAsDouble += dt;
            deltaTime = dt;
            // A script's own setting of Time.fixedDeltaTime lasts only until the next frame, since
            // each frame overwrites it with dt; Unity keeps the value that was set.
            fixedDeltaTime = dt;
            inFrame = true;
        }

        internal static void Reset()
        {
            timeAsDouble = 0;
            deltaTime = 0;
            frameCount = 0;
            inFrame = false;
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>Input as the host sets it: mouse position and buttons, touches.</summary>
    public static class Input
    {
        static readonly bool[] held = new bool[3], heldLastFrame = new bool[3], down = new bool[3], up = new bool[3];

        public static Vector3 mousePosition { get; set; }

        /// <summary>Host side: the button is held from the next frame on (or released).</summary>
        public static void SetMouseButton(int button, bool pressed) { held[button] = pressed; }

        public static Touch[] touches { get; set; } = new Touch[0];

        public static int touchCount { get { return touches.Length; } }

        public static Touch GetTouch(int index) { return touches[index]; }

        public static bool GetMouseButton(int button) { return held[button]; }
        public static bool GetMouseButtonDown(int button) { return down[button]; }
        public static bool GetMouseButtonUp(int button) { return up[button]; }

        internal static void BeginFrame()
        {
            for (int i = 0; i < 3; i++)
            {
                down[i] = held[i] && !heldLastFrame[i];
                up[i] = !held[i] && heldLastFrame[i];
                heldLastFrame[i] = held[i];
            }
        }

        internal static void EndFrame()
        {
            Time.inFrame = false;
            for (int i = 0; i < 3; i++)
            {
                down[i] = up[i] = false;
            }
        }

        internal static void Reset()
        {
            Array.Clear(held, 0, 3);
            Array.Clear(heldLastFrame, 0, 3);
            EndFrame();
            touches = new Touch[0];
            mousePosition = Vector3.zero;
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    public static class Application
    {
        static string persistent;

        /// <summary>The save folder: a host may point it elsewhere; by default the UNITY_PERSISTENT_DATA_PATH setting, else a folder under the user's local data.</summary>
        public static string persistentDataPath
        {
            get
            {
                persistent = persistent ?? Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH")
                    ?? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GamePersistentData");
                System.IO.Directory.CreateDirectory(persistent);
                return persistent;
            }
            set { persistent = value; }
        }

        /// <summary>The StreamingAssets folder copied beside the program.</summary>
        public static string streamingAssetsPath { get; set; } = System.IO.Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class JsonUtility
    {
        static readonly System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions { IncludeFields = true };

        /// <summary>
        /// System.Text.Json fills only public fields and public properties, so a private
        /// [SerializeField] field stays at its default where Unity's JsonUtility would fill it;
        /// Unity's version also ignores properties.
        /// </summary>
        public static T FromJson<T>(string json) { return System.Text.Json.JsonSerializer.Deserialize<T>(json, options); }
    }

    public static class Debug
    {
        /// <summary>Plain logs go to the debug trace; errors to standard error.</summary>
        public static void Log(object message) { System.Diagnostics.Debug.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
    }

    /// <summary>The achievements service stand-in: it records what was reported and answers success.</summary>
    public static class Social
    {
        public static readonly List<(string id, double progress)> Reported = new List<(string, double)>();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Reported.Add((achievementID, progress));
            callback?.Invoke(true);
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            // Only the constructor runs, even a private one; Unity's CreateInstance also calls
            // Awake and OnEnable on the new object.
            return (T)Activator.CreateInstance(typeof(T), true);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
        public int order { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
