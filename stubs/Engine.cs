// Stand-in for Unity's player loop: the host (a test or the example) registers scene builders, loads a
// scene and steps frames with a fixed dt. Each frame runs Start, FixedUpdate with plain trigger
// physics, Update, invokes and coroutines, then end-of-frame destroys and scene loads, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<(Object obj, float at)> pendingDestroy = new List<(Object, float)>();
        static readonly Dictionary<string, (int index, Action build)> scenes = new Dictionary<string, (int, Action)>();
        static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly HashSet<MonoBehaviour> enabledCalled = new HashSet<MonoBehaviour>();
        static bool building;
        static string pendingScene;
        static float fixedAccumulator;
        internal static int frameCount;

        /// <summary>The length of one frame in real seconds; the host steps time by it.</summary>
        public static float FrameTime = 0.02f;
        public static string ActiveScene { get; private set; } = "";
        public static int ActiveSceneIndex { get; private set; } = -1;
        public static bool QuitRequested { get; internal set; }
        /// <summary>Exceptions thrown by scripts; Unity logs them and keeps running.</summary>
        public static readonly List<string> Errors = new List<string>();

        public static void RegisterScene(string name, Action build) =>
            scenes[name] = (scenes.TryGetValue(name, out var s) ? s.index : scenes.Count, build);
        internal static bool HasScene(string name) => scenes.ContainsKey(name);
        internal static void RequestScene(string name) => pendingScene = name;

        /// <summary>A fresh start of the player: no objects, time 0, PlayerPrefs read again.</summary>
        public static void Reset()
        {
            foreach (var g in roots.ToList()) DestroyNow(g);
            roots.Clear(); pendingDestroy.Clear(); contacts.Clear(); Errors.Clear(); enabledCalled.Clear();
            pendingScene = null; ActiveScene = ""; ActiveSceneIndex = -1; QuitRequested = false;
            fixedAccumulator = 0; frameCount = 0; building = false;
            Time.Reset(); Input.Reset(); Purchasing.UnityPurchasing.approveNext = false; Random.Reset(); Debug.lines.Clear(); Application.openedURLs.Clear();
            PlayerPrefs.Load();
        }

        /// <summary>Loads a scene at once, as the player does for its first scene.</summary>
        public static void LoadFirstScene(string name) { pendingScene = name; LoadPending(); }

        public static void Step(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames && !QuitRequested; i++) Frame();
        }

        public static void Frame()
        {
            frameCount++;
            Time.unscaledDeltaTime = FrameTime;
            Time.realtimeSinceStartup += FrameTime;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            RunStarts();
            fixedAccumulator += Time.deltaTime;
            float frameDelta = Time.deltaTime;
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                foreach (var mb in Running()) Send(mb, "FixedUpdate");
                Physics();
            }
            Time.deltaTime = frameDelta;
            RunStarts();
            foreach (var mb in Running()) Send(mb, "Update");
            foreach (var mb in Running())
            {
                RunInvokes(mb);
                foreach (var c in mb.coroutines.ToList())
                    if (!c.done && c.lastFrame != frameCount && Ready(c)) Advance(mb, c);
            }
            foreach (var d in pendingDestroy.Where(d => d.at <= Time.time).ToList())
            {
                pendingDestroy.Remove(d);
                DestroyNow(d.obj);
            }
            LoadPending();
            PlayerPrefs.Flush();
            Input.EndFrame();
        }

        static void LoadPending()
        {
            if (pendingScene == null) return;
            string name = pendingScene;
            pendingScene = null;
            foreach (var g in roots.Where(r => !r.keep).ToList()) DestroyNow(g);
            ActiveScene = name;
            ActiveSceneIndex = scenes[name].index;
            int before = roots.Count;
            building = true;
            try { scenes[name].build(); }
            finally { building = false; }
            foreach (var g in roots.Skip(before).ToList()) if (g.activeInHierarchy) Activated(g);
        }

        static void RunStarts()
        {
            foreach (var mb in Running().Where(m => !m.started))
            {
                if (mb.started || !mb.isActiveAndEnabled || mb.destroyed) continue;
                mb.started = true;
                mb.Message("Start");
            }
        }

        /// <summary>Every object in the loaded scenes, in hierarchy order.</summary>
        public static IEnumerable<GameObject> AllObjects() => roots.ToList().SelectMany(r => r.transform.Self()).Select(t => t.gameObject);

        /// <summary>The objects active in the hierarchy, in hierarchy order.</summary>
        public static List<GameObject> ActiveObjects()
        {
            var list = new List<GameObject>();
            void Walk(Transform t)
            {
                if (t.gameObject.destroyed || !t.gameObject.activeSelf) return;
                list.Add(t.gameObject);
                foreach (var c in t.children.ToList()) Walk(c);
            }
            foreach (var r in roots.ToList()) Walk(r.transform);
            return list;
        }

        static List<MonoBehaviour> Running() =>
            ActiveObjects().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => m.awoken && m.enabled && !m.destroyed).ToList();

        static void Send(MonoBehaviour mb, string method)
        {
            if (mb.started && !mb.destroyed && mb.isActiveAndEnabled) mb.Message(method);
        }

        /// <summary>Calls a script's message method, if it has one (a trigger message takes the other Collider), with its lookup cached by type.</summary>
        internal static void Call(MonoBehaviour mb, string method, params object[] args)
        {
            var key = (mb.GetType(), method);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = mb.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                    args.Length == 0 ? Type.EmptyTypes : new[] { typeof(Collider) }, null);
            if (m == null) return;
            try { m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Report(mb, method, e.InnerException); }
        }

        static void SendTrigger(GameObject g, string method, Collider other)
        {
            foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
                if (!mb.destroyed && mb.isActiveAndEnabled && g.activeInHierarchy && !other.destroyed) Call(mb, method, other);
        }

        static void RunInvokes(MonoBehaviour mb)
        {
            for (int i = 0; i < mb.invokes.Count; i++)
            {
                var inv = mb.invokes[i];
                if (inv.next > Time.time) continue;
                if (inv.rate < 0) mb.invokes.RemoveAt(i--);
                else mb.invokes[i] = (inv.method, inv.next + Math.Max(inv.rate, FrameTime), inv.rate);
                mb.Message(inv.method);
            }
        }

        internal static void Report(Object source, string method, Exception e)
        {
            string line = $"{e?.GetType().Name} in {source?.GetType().Name}.{method}: {e?.Message}";
            Errors.Add(line);
            Debug.LogError(line);
        }

        // ---- coroutines ----
        static bool Ready(Coroutine c) => c.waitFor switch
        {
            WaitForSeconds w => Time.time >= w.resumeAt,
            WaitForSecondsRealtime r => Time.realtimeSinceStartup >= r.resumeAt,
            Coroutine other => other.done,
            _ => true,
        };

        internal static void Advance(MonoBehaviour mb, Coroutine c)
        {
            c.lastFrame = frameCount;
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Report(mb, "coroutine", e); c.done = true; break; }
                if (c.done) break;
                if (!moved)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) c.done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                if (y is WaitForSeconds w) w.resumeAt = Time.time + w.seconds;
                if (y is WaitForSecondsRealtime r) r.resumeAt = Time.realtimeSinceStartup + r.seconds;
                c.waitFor = y;
                break;
            }
            if (c.done) mb.coroutines.Remove(c);
        }

        // ---- lifecycle ----
        internal static void Added(Component c)
        {
            if (!building && c is MonoBehaviour mb && c.gameObject.activeInHierarchy) Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (mb.destroyed || !mb.gameObject.activeInHierarchy) return;
            if (!mb.awoken) { mb.awoken = true; mb.Message("Awake"); }
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy && enabledCalled.Add(mb)) mb.Message("OnEnable");
        }

        internal static void Activated(GameObject g)
        {
            if (building) return;
            foreach (var mb in g.transform.Self().SelectMany(t => t.gameObject.components.OfType<MonoBehaviour>()).ToList()) Wake(mb);
        }

        internal static void Deactivated(GameObject g)
        {
            foreach (var mb in g.transform.Self().SelectMany(t => t.gameObject.components.OfType<MonoBehaviour>()).ToList())
            {
                mb.StopAllCoroutines();
                if (enabledCalled.Remove(mb)) mb.Message("OnDisable");
            }
        }

        // ---- destroy ----
        internal static void Destroy(Object obj, float t)
        {
            if (obj is null || obj.destroyed) return;
            pendingDestroy.Add((obj, Time.time + t));
        }

        static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject g)
            {
                foreach (var t in g.transform.Self().ToList())
                {
                    t.gameObject.destroyed = true;
                    foreach (var c in t.gameObject.components) Kill(c);
                }
                if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
                roots.Remove(g);
            }
            else if (obj is Component c && !(c is Transform))
            {
                Kill(c);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void Kill(Component c)
        {
            c.destroyed = true;
            // Destroying a script sends it no OnDisable or OnDestroy in this stub. Unity calls
            // OnDestroy on a script that has run Awake, and calls OnDisable first if the script is
            // enabled.
            if (c is MonoBehaviour mb) { mb.StopAllCoroutines(); mb.invokes.Clear(); enabledCalled.Remove(mb); }
        }

        // ---- physics: velocities and trigger overlaps; colliders under one root act as one body ----
        static void Physics()
        {
            var active = ActiveObjects();
            foreach (var rb in active.SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
                if (!rb.destroyed && !rb.isKinematic) rb.transform.position += rb.velocity * Time.deltaTime;
            var cols = active.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToList();
            var boxes = cols.Select(c => { var (min, max) = c.Bounds(); return (c, min, max, root: c.transform.root); }).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    var a = boxes[i]; var b = boxes[j];
                    if (a.root == b.root) continue;
                    // Any pair of enabled colliders under different roots whose axis-aligned
                    // bounds touch counts as a trigger contact here, with no check of isTrigger or
                    // of a Rigidbody. Unity sends trigger messages only when one collider of the
                    // pair is a trigger and at least one of them has a Rigidbody.
                    if (a.min.x > b.max.x || b.min.x > a.max.x || a.min.y > b.max.y || b.min.y > a.max.y || a.min.z > b.max.z || b.min.z > a.max.z) continue;
                    now.Add(Key(a.c, b.c));
                }
            foreach (var p in now)
            {
                string m = contacts.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter";
                SendTrigger(p.Item1.gameObject, m, p.Item2);
                SendTrigger(p.Item2.gameObject, m, p.Item1);
            }
            foreach (var p in contacts.Where(p => !now.Contains(p)).ToList())
            {
                bool alive(Collider c) => !c.destroyed && c.enabled && c.gameObject.activeInHierarchy;
                if (!alive(p.Item1) || !alive(p.Item2)) continue;
                SendTrigger(p.Item1.gameObject, "OnTriggerExit", p.Item2);
                SendTrigger(p.Item2.gameObject, "OnTriggerExit", p.Item1);
            }
            contacts.Clear();
            contacts.UnionWith(now);
        }

        static (Collider, Collider) Key(Collider a, Collider b) => a.GetHashCode() <= b.GetHashCode() ? (a, b) : (b, a);

        // ---- Instantiate ----
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            bool was = building;
            building = true;
            GameObject copy;
            try
            {
                copy = CopyTree(src, null, map);
                foreach (var pair in map.ToList())
                    if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
                copy.name = src.name + "(Clone)";
                copy.transform.localPosition = position ?? src.transform.position;
                copy.transform.localRotation = rotation ?? src.transform.rotation;
            }
            finally { building = was; }
            if (copy.activeInHierarchy) Activated(copy);
            return original is GameObject ? copy : map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            g.activeSelfFlag = src.activeSelfFlag;
            map[src] = g;
            map[src.transform] = g.transform;
            if (parent != null) g.transform.SetParent(parent, false);
            g.transform.localPosition = src.transform.localPosition;
            g.transform.localRotation = src.transform.localRotation;
            g.transform.localScale = src.transform.localScale;
            foreach (var c in src.components.Where(c => !(c is Transform)))
            {
                var n = (Component)Activator.CreateInstance(c.GetType());
                n.Attach(g);
                g.components.Add(n);
                map[c] = n;
            }
            foreach (var child in src.transform.children.ToList()) CopyTree(child.gameObject, g.transform, map);
            return g;
        }

        static readonly Assembly engine = typeof(Engine).Assembly;
        static readonly string[] bookkeeping = { "awoken", "started", "coroutines", "invokes" };

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = t.Assembly == engine ? !bookkeeping.Contains(f.Name)
                        : (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized && !f.IsInitOnly;
                    if (serialized) f.SetValue(to, Remap(f.GetValue(from), map));
                }
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case Array a:
                    var arr = (Array)a.Clone();
                    for (int i = 0; i < arr.Length; i++) arr.SetValue(Remap(arr.GetValue(i), map), i);
                    return arr;
                case IList l when v.GetType().IsGenericType:
                    var list = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var e in l) list.Add(Remap(e, map));
                    return list;
                // Other values, class instances included, pass over as the same reference, so the
                // original and the clone share them. Unity's Instantiate copies a [Serializable]
                // class field by value and leaves non-serialized field types at the clone's own
                // initial values.
                default: return v;
            }
        }
    }
}
