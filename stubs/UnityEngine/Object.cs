// Stand-in for the Unity engine API (UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour):
// plain C# that behaves as Unity does for what the game's scripts call. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string _name = "";

        public virtual string name { get { return _name; } set { _name = value; } }

        internal virtual bool IsDestroyed { get { return destroyed; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.IsDestroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an == bn : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        /// <summary>
        /// Compares references only, so a destroyed object does not Equals null in this stub; in
        /// Unity, Equals treats a destroyed object as null, as == does.
        /// </summary>
        public override bool Equals(object other) { return ReferenceEquals(this, other); }

        public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }

        /// <summary>
        /// Uses the short type name and gives "Player (GameObject)", where Unity gives the full
        /// name, as in "Player (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Instantiate(original, (position, rotation));
        }

        static T Instantiate<T>(T original, (Vector3, Quaternion)? place) where T : Object
        {
            GameObject source = original is Component c ? c.gameObject : original as GameObject;
            if (source == null)
            {
                return (T)original.MemberwiseClone();
            }
            var map = new Dictionary<Object, Object>();
            // The root copy keeps the source's exact name; Unity adds "(Clone)" to the name of an
            // instantiated root.
            GameObject copy = CloneTree(source, map);
            foreach (Object clone in map.Values.ToList())
            {
                if (clone is Component comp && !(clone is Transform))
                {
                    Remap(comp, map);
                }
            }
            if (place.HasValue)
            {
                copy.transform.position = place.Value.Item1;
                copy.transform.rotation = place.Value.Item2;
            }
            else
            {
                copy.transform.position = source.transform.position;
                copy.transform.rotation = source.transform.rotation;
            }
            copy.SetActive(source.activeSelf);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name);
            copy.SetActive(false);
            copy.tag = source.tag;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component comp in source.components)
            {
                if (comp is Transform)
                {
                    continue;
                }
                var clone = (Component)comp.MemberwiseClone();
                clone.gameObject = copy;
                clone.ResetEngineState();
                copy.components.Add(clone);
                map[comp] = clone;
            }
            foreach (Transform child in source.transform)
            {
                GameObject childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.SetParent(copy.transform, false);
                childCopy.SetActive(child.gameObject.activeSelf);
            }
            return copy;
        }

        // Serialized references that point inside the cloned hierarchy are re-pointed at the copies;
        // arrays and lists get their own copies, as Unity's serializer gives a clone its own.
        static void Remap(Component comp, Dictionary<Object, Object> map)
        {
            for (Type t = comp.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
            {
                if (t.Assembly == typeof(Object).Assembly && t.Namespace == "UnityEngine")
                {
                    continue;
                }
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(comp);
                    if (value is Object o && map.TryGetValue(o, out Object mapped))
                    {
                        f.SetValue(comp, mapped);
                    }
                    else if (value is Array array)
                    {
                        var copy = (Array)array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                        {
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object m))
                            {
                                copy.SetValue(m, i);
                            }
                        }
                        f.SetValue(comp, copy);
                    }
                    else if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
                    {
                        var copy = (IList)Activator.CreateInstance(value.GetType());
                        foreach (object e in list)
                        {
                            copy.Add(e is Object eo && map.TryGetValue(eo, out Object m) ? m : e);
                        }
                        f.SetValue(comp, copy);
                    }
                }
            }
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (!ReferenceEquals(obj, null))
            {
                EngineHost.ScheduleDestroy(obj, t);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : target as GameObject;
            go.transform.root.gameObject.dontDestroyOnLoad = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool dontDestroyOnLoad;
        internal bool isAsset;
        bool _active = true;

        /// <summary>
        /// Any string is accepted in this stub; Unity throws when a tag that is not defined in the
        /// project is set, or is searched for with FindGameObjectsWithTag.
        /// </summary>
        public string tag = "Untagged";

        public Transform transform { get; }

        public GameObject gameObject { get { return this; } }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            EngineHost.Register(this);
        }

        public bool activeSelf { get { return _active; } }

        public bool activeInHierarchy
        {
            get { return _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>Active in a scene: not destroyed, active in hierarchy, and not a prefab asset.</summary>
        internal bool IsLive { get { return !destroyed && activeInHierarchy && !transform.root.gameObject.isAsset; } }

        public void SetActive(bool value)
        {
            if (_active == value)
            {
                return;
            }
            bool wasLive = IsLive;
            _active = value;
            if (!wasLive && IsLive)
            {
                EngineHost.AwakeTree(this);
            }
            else if (wasLive && !IsLive)
            {
                foreach (MonoBehaviour mb in GetComponentsInChildren<MonoBehaviour>(true))
                {
                    mb.StopAllCoroutines();
                }
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var comp = (Component)Activator.CreateInstance(type, true);
            comp.gameObject = this;
            components.Add(comp);
            if (IsLive && comp is MonoBehaviour mb)
            {
                EngineHost.AwakeOne(mb);
            }
            return comp;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t && !c.destroyed)
                {
                    return t;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            return components.Where(c => !c.destroyed).OfType<T>().ToArray();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.activeInHierarchy)
            {
                return;
            }
            found.AddRange(go.GetComponents<T>());
            foreach (Transform child in go.transform)
            {
                Collect(child.gameObject, includeInactive, found);
            }
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            // Matches the whole name only; Unity's GameObject.Find also takes a path such as
            // "Parent/Child".
            return EngineHost.Objects.FirstOrDefault(g => g.IsLive && g.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return EngineHost.Objects.Where(g => g.IsLive && g.tag == tag).ToArray();
        }

        /// <summary>
        /// Calls the named method on every MonoBehaviour of this object; the host delivers physics
        /// contacts this way (OnTriggerEnter2D, OnCollisionEnter2D, OnTriggerEnter, OnTriggerExit).
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour mb in GetComponents<MonoBehaviour>())
            {
                MethodInfo m = EngineHost.FindMethod(mb.GetType(), methodName);
                if (m != null)
                {
                    received = true;
                    m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { value });
                }
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        internal override bool IsDestroyed { get { return destroyed || gameObject.destroyed; } }

        internal virtual void ResetEngineState() { }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }

        public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting enabled runs nothing in this stub, while Unity calls OnEnable or OnDisable when
        /// the value changes.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal MonoBehaviour owner;
        internal bool done;
        internal int readyFrame;
        internal double readyTime;
        internal bool atEndOfFrame;
        internal Coroutine waitingFor;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<Coroutine> coroutines = new List<Coroutine>();
        internal List<(string method, double time, float rate)> invokes = new List<(string, double, float)>();

        internal override void ResetEngineState()
        {
            awoken = false;
            started = false;
            coroutines = new List<Coroutine>();
            invokes = new List<(string, double, float)>();
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.IsLive)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = this };
            co.stack.Push(routine);
            coroutines.Add(co);
            EngineHost.Resume(co);
            return co;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine co in coroutines)
            {
                co.done = true;
            }
            coroutines.Clear();
        }

        public void Invoke(string methodName, float time)
        {
            invokes.Add((methodName, Time.timeAsDouble + time, -1f));
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add((methodName, Time.timeAsDouble + time, repeatRate));
        }

        public void CancelInvoke()
        {
            invokes.Clear();
        }

        public void CancelInvoke(string methodName)
        {
            invokes.RemoveAll(i => i.method == methodName);
        }
    }
}
