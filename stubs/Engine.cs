// Stand-in for the Unity engine: the player loop. It calls the scripts' messages by name frame by frame,
// runs coroutines, destroys what is due and clones objects for Instantiate. No rendering, sound or physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        static readonly Dictionary<GameObject, float> dueDestroys = new Dictionary<GameObject, float>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // Destroys every object and clears time, input and pending loads: a fresh start of the program.
        public static void Reset()
        {
            foreach (var o in objects.ToArray()) DestroyNow(o);
            coroutines.Clear();
            dueDestroys.Clear();
            SceneManager.pending.Clear();
            Time.timeScale = 1;
            Input.Hold(new string[0]);
        }

        public static void Step(int frames = 1)
        {
            for (var i = 0; i < frames; i++) Frame();
        }

        static void Frame()
        {
            Input.NextFrame();
            // What is switched on during this frame gets its first Start and Update on the next one.
            var live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in live.Where(b => !b.started && Live(b))) { b.started = true; Call(b, "Start"); }
            // FixedUpdate runs once per frame here and not at all while timeScale is 0, whereas
            // Unity runs it zero or more times per frame by its own fixed timestep.
            if (Time.timeScale > 0) Each(live, "FixedUpdate");
            Each(live, "Update");
            foreach (var (owner, routine) in coroutines.ToArray())
                if (!Live(owner) || !Run(routine)) coroutines.Remove((owner, routine));
            Each(live, "LateUpdate");
            Time.time += Time.deltaTime;
            foreach (var pair in dueDestroys.ToArray()) if (pair.Value <= Time.time) DestroyNow(pair.Key);
            SceneManager.Advance();
        }

        static bool Live(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        static void Each(List<MonoBehaviour> live, string message)
        {
            foreach (var b in live) if (Live(b)) Call(b, message);
        }

        static bool Run(IEnumerator routine)
        {
            try { return routine.MoveNext(); }
            catch (Exception e) { Debug.LogError(e); return false; }
        }

        // The most derived method of that name, private ones too; an exception is logged and the frame goes on.
        internal static bool Call(MonoBehaviour b, string name, object arg = null)
        {
            var type = b.GetType();
            if (!methods.TryGetValue((type, name), out var m))
            {
                for (var t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
                methods[(type, name)] = m;
            }
            if (m == null) return false;
            var ps = m.GetParameters();
            try { m.Invoke(b, ps.Length == 0 ? null : new[] { arg ?? (ps[0].HasDefaultValue ? ps[0].DefaultValue : null) }); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
            return true;
        }

        internal static void Awake(GameObject root)
        {
            foreach (var go in Tree(root).Where(g => g.activeInHierarchy).ToList())
                foreach (var b in go.components.OfType<MonoBehaviour>().ToArray())
                    if (!b.awoken && !b.destroyed) { b.awoken = true; Call(b, "Awake"); }
        }

        static IEnumerable<GameObject> Tree(GameObject g) => g.transform.children.ToArray().SelectMany(c => Tree(c.gameObject)).Prepend(g);

        internal static void Destroy(GameObject obj, float t)
        {
            if (obj is null || obj.destroyed) return;
            var due = Time.time + t;
            dueDestroys[obj] = dueDestroys.TryGetValue(obj, out var was) ? Math.Min(was, due) : due;
        }

        internal static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            var tree = Tree(go).ToList();
            foreach (var g in tree) { g.destroyed = true; objects.Remove(g); dueDestroys.Remove(g); }
            go.transform.parentT?.children.Remove(go.transform);
            foreach (var g in tree)
                foreach (var c in g.components)
                {
                    c.destroyed = true;
                    if (c is MonoBehaviour b && b.awoken) Call(b, "OnDestroy");
                }
        }

        // A component type is built the way the serializer would: field initializers run, constructor arguments at their defaults.
        internal static object Create(Type t)
        {
            var ctor = t.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).OrderBy(c => c.GetParameters().Length).First();
            return ctor.Invoke(ctor.GetParameters().Select(p => p.HasDefaultValue ? p.DefaultValue : p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray());
        }

        // Copies the whole hierarchy and every component's fields; references into the original point into the copy.
        internal static T Clone<T>(T original, Transform parent, bool place, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = Copy(source, map);
            // Every instance field is copied here, private and unserialized ones too, unlike
            // Unity's Instantiate, which carries over only serialized fields.
            foreach (var c in map.Values.OfType<Component>().Where(c => c is not Transform))
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(c, Remap(f.GetValue(c), map));
            copy.name = source.name + "(Clone)";
            var tr = copy.transform;
            if (parent is null && !place) { tr.localPosition = source.transform.position; tr.localRotation = source.transform.rotation; }
            if (parent is not null) { tr.parentT = parent; parent.children.Add(tr); }
            if (place) { tr.position = position; tr.rotation = rotation; }
            Awake(copy);
            return (T)map[original];
        }

        static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeSelf = source.activeSelf };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            foreach (var c in source.components.Where(c => c is not Transform))
            {
                var k = (Component)c.Duplicate();
                k.gameObject = go;
                if (k is MonoBehaviour b) b.awoken = b.started = false;
                go.components.Add(k);
                map[c] = k;
            }
            foreach (var child in source.transform.children)
            {
                var ct = Copy(child.gameObject, map).transform;
                ct.parentT = go.transform;
                go.transform.children.Add(ct);
            }
            return go;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            IList list = value switch
            {
                Array a => (IList)a.Clone(),
                IList l when value.GetType().IsGenericType => (IList)Activator.CreateInstance(value.GetType(), l),
                _ => null
            };
            if (list != null)
                for (var i = 0; i < list.Count; i++) list[i] = Remap(list[i], map);
            return value switch
            {
                Object o => map.TryGetValue(o, out var n) ? n : o,
                Dictionary<string, object> d => new Dictionary<string, object>(d),
                _ => list ?? value
            };
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>
        /// Each frame lasts a fixed 0.02 seconds times timeScale here, where Unity measures the
        /// real frame time.
        /// </summary>
        public static float deltaTime => 0.02f * timeScale;
        public static float time { get; internal set; }
    }

    public enum KeyCode { Space, LeftArrow, RightArrow }

    public static class Input
    {
        static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>(), down = new HashSet<string>();
        static Dictionary<string, float> axes = new Dictionary<string, float>();

        // The host's keyboard: these buttons (keys by their KeyCode names) and axes stay held until the next call.
        public static void Hold(IEnumerable<string> buttons, IDictionary<string, float> axisValues = null)
        {
            held = new HashSet<string>(buttons);
            axes = new Dictionary<string, float>(axisValues ?? new Dictionary<string, float>());
        }

        internal static void NextFrame()
        {
            down = new HashSet<string>(held.Except(before));
            before = new HashSet<string>(held);
        }

        /// <summary>
        /// A name the host never held reads as 0 or false here, whereas Unity throws an
        /// ArgumentException for an axis or button that is not set up in its input settings and
        /// smooths keyboard axes, which this stub does not do.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetButton(string buttonName) => held.Contains(buttonName);
        public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
        public static bool GetKey(KeyCode key) => held.Contains(key.ToString());
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is a fixed 1920 by 1080 here, where Unity reports the real window size.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("Log: " + message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for this run, whereas Unity's PlayerPrefs are saved to disk
        /// and outlast the program.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key) => values.GetValueOrDefault(key) is int i ? i : 0;
        public static float GetFloat(string key) => values.GetValueOrDefault(key) is float f ? f : 0f;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }
}
