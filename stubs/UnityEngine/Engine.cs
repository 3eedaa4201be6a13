// Stand-in for the Unity engine (not rebuilt): the frame loop (host API Engine), Time, Input, Resources, Collider2D.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    /// <summary>
    /// Host API. Step(dt) runs one frame: Start for new behaviours, trigger contacts, Update,
    /// coroutines, tweens, ScrollRect velocity, then clears pressed keys. Reset() forgets
    /// everything (scene, coroutines, tweens, assets, keys, time).
    /// </summary>
    public static class Engine
    {
        internal static List<GameObject> roots = new List<GameObject>();
        internal static List<Coroutine> cos = new List<Coroutine>();
        internal static double now;
        internal static int frame;
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void Step(float dt)
        {
            frame++;
            Time.deltaTime = dt;
            now += dt;
            foreach (Behaviour b in Live())
                if (b.live && !b.started) { b.started = true; Call(b, "Start"); }
            Contacts();
            foreach (Behaviour b in Live())
                if (b.live && b.started) Call(b, "Update");
            // Small tolerance so float frame steps do not miss a WaitForSeconds by a rounding error.
            foreach (Coroutine c in cos.ToArray())
                if (!c.done && frame > c.frame && now + 1e-6 >= c.at) Run(c);
            cos.RemoveAll(c => c.done);
            DG.Tweening.Tween.StepAll(dt);
            foreach (GameObject g in Walk(null, false))
                foreach (Component c in g.comps)
                    if (c is ScrollRect s)
                    {
                        s.velocity = new Vector2(dt > 0 ? (s.horizontalNormalizedPosition - s.last) / dt : 0, 0);
                        s.last = s.horizontalNormalizedPosition;
                    }
            Input.keys.Clear();
        }

        public static void Reset()
        {
            foreach (GameObject g in Walk(null, false)) Mark(g);
            foreach (Object o in Resources.reg.Values)
                if (o is GameObject g) foreach (GameObject k in Walk(g, false)) Mark(k);
            roots.Clear();
            cos.Clear();
            contacts.Clear();
            DG.Tweening.Tween.all.Clear();
            Resources.reg.Clear();
            Input.keys.Clear();
            now = 0;
            frame = 0;
            Time.deltaTime = 0;
        }

        internal static void Mark(GameObject g)
        {
            g.destroyed = true;
            foreach (Component c in g.comps) { c.destroyed = true; if (c is Behaviour b) b.live = false; }
        }

        // The hierarchy under g (or every scene root when g is null), parents first.
        internal static List<GameObject> Walk(GameObject g, bool activeOnly)
        {
            var l = new List<GameObject>();
            if ((object)g != null) Add(g, l, activeOnly);
            else foreach (GameObject r in roots.ToArray()) Add(r, l, activeOnly);
            return l;
        }

        static void Add(GameObject g, List<GameObject> l, bool activeOnly)
        {
            if (activeOnly && !g.self) return;
            l.Add(g);
            foreach (Transform k in g.tr.kids) Add(k.gameObject, l, activeOnly);
        }

        static List<Behaviour> Live()
        {
            var l = new List<Behaviour>();
            foreach (GameObject g in Walk(null, true))
                foreach (Component c in g.comps) if (c is MonoBehaviour b && b.live) l.Add(b);
            return l;
        }

        internal static void SetScene(GameObject g, bool inScene)
        {
            g.inScene = inScene;
            foreach (Transform k in g.tr.kids) SetScene(k.gameObject, inScene);
        }

        internal static void Sync(GameObject g)
        {
            foreach (Component c in g.comps.ToArray()) if (c is Behaviour b) b.Sync();
            foreach (Transform k in g.tr.kids.ToArray()) Sync(k.gameObject);
        }

        internal static void StopAll(Behaviour b)
        {
            foreach (Coroutine c in cos) if (ReferenceEquals(c.owner, b)) c.done = true;
        }

        internal static void Run(Coroutine c)
        {
            try
            {
                if (!c.e.MoveNext()) c.done = true;
                else
                {
                    c.frame = frame;
                    c.at = c.e.Current is WaitForSeconds w ? now + w.seconds : 0;
                }
            }
            catch (Exception x) { Debug.LogException(x); c.done = true; }
        }

        // Sends a message found by reflection on the class chain (public or private); exceptions are logged.
        internal static void Call(Component b, string name, object arg = null)
        {
            Type t = b.GetType();
            int n = arg == null ? 0 : 1;
            if (!methods.TryGetValue((t, name), out MethodInfo m))
            {
                for (Type k = t; k != null && m == null; k = k.BaseType)
                    foreach (MethodInfo i in k.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                        if (i.Name == name && i.GetParameters().Length == n) { m = i; break; }
                methods[(t, name)] = m;
            }
            if (m == null) return;
            try { m.Invoke(b, arg == null ? null : new[] { arg }); }
            catch (TargetInvocationException x) { Debug.LogException(x.InnerException); }
        }

        // Circle overlaps of live colliders; OnTriggerEnter2D both ways for pairs that were apart last Step.
        static void Contacts()
        {
            var cs = new List<Collider2D>();
            foreach (GameObject g in Walk(null, true))
                foreach (Component c in g.comps) if (c is Collider2D k && k.live) cs.Add(k);
            var touching = new HashSet<(Collider2D, Collider2D)>();
            var enter = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < cs.Count; i++)
                for (int j = i + 1; j < cs.Count; j++)
                {
                    Collider2D a = cs[i], b = cs[j];
                    if (ReferenceEquals(a.go, b.go)) continue;
                    if (Vector2.Distance(a.transform.position, b.transform.position) >= a.WorldRadius + b.WorldRadius) continue;
                    var p = a.id < b.id ? (a, b) : (b, a);
                    touching.Add(p);
                    if (!contacts.Contains(p)) enter.Add(p);
                }
            contacts = touching;
            foreach ((Collider2D a, Collider2D b) in enter)
            {
                if (!a.live || !b.live) continue;
                Tell(a.go, b);
                Tell(b.go, a);
            }
        }

        static void Tell(GameObject g, Collider2D other)
        {
            foreach (Component c in g.comps.ToArray())
                if (c is MonoBehaviour && !c.destroyed) Call(c, "OnTriggerEnter2D", other);
        }
    }

    /// <summary>A trigger circle at the transform's world position (see Engine.Step).</summary>
    public class Collider2D : Behaviour
    {
        static int ids;
        internal int id = ++ids;
        public float radius = 0.5f;

        internal float WorldRadius
        {
            get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get { return (float)Engine.now; } }
    }

    public enum KeyCode
    {
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Delete, Escape, Space, Return
    }

    public static class Input
    {
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
        /// <summary>Host API: GetKeyDown(key) is true during the next Engine.Step only.</summary>
        public static void Press(KeyCode key) { keys.Add(key); }
    }

    public static class Resources
    {
        internal static Dictionary<string, Object> reg = new Dictionary<string, Object>();

        /// <summary>
        /// Host API: makes asset loadable at path. A GameObject becomes an asset with its hierarchy:
        /// out of the scene, never found, stepped or collided, no messages. The host builds a prefab
        /// with its root inactive (so no Awake runs while it is built), registers it, then may
        /// SetActive(true) it (no messages, it is an asset); Instantiate then makes scene copies.
        /// Engine.Reset clears the registry.
        /// </summary>
        public static void Register(string path, Object asset)
        {
            if (asset is GameObject g)
            {
                if ((object)g.tr.par != null) g.tr.par.kids.Remove(g.tr);
                g.tr.par = null;
                Engine.roots.Remove(g);
                Engine.SetScene(g, false);
            }
            reg[path] = asset;
        }

        /// <summary>
        /// A registered asset; else a TextAsset from Resources/path(.csv|.txt|.bytes) beside the
        /// program; else a blank named placeholder for a missing Sprite or AudioClip; else null.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            if (reg.TryGetValue(path, out Object o) && o is T t) return t;
            string last = path.Substring(path.LastIndexOf('/') + 1);
            if (typeof(T) == typeof(TextAsset))
                foreach (string ext in new[] { ".csv", ".txt", ".bytes" })
                {
                    string f = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
                    if (File.Exists(f)) return (T)(Object)new TextAsset { name = last, text = File.ReadAllText(f) };
                }
            if (typeof(T) != typeof(Sprite) && typeof(T) != typeof(AudioClip)) return null;
            var p = (T)Activator.CreateInstance(typeof(T));
            p.name = last;
            reg[path] = p;
            return p;
        }
    }
}
