// Stand-in for the Unity engine (not rebuilt): Object, GameObject, Component, Behaviour, MonoBehaviour, coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objName;
        internal bool destroyed;

        public virtual string name { get { return objName; } set { objName = value; } }

        static bool Dead(Object o) { return (object)o == null || o.destroyed; }
        // Unity semantics: a destroyed object reads as null.
        public static implicit operator bool(Object o) { return !Dead(o); }
        public static bool operator ==(Object a, Object b) { return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        /// <summary>
        /// Returns the bare name, unlike Unity, which appends the object's type in parentheses.
        /// </summary>
        public override string ToString() { return name; }

        public static T Instantiate<T>(T original) where T : Object { return Instantiate(original, null); }

        /// <summary>
        /// Copies the hierarchy of a GameObject (or of a Component's GameObject): new component
        /// instances, public fields copied, references into the copied hierarchy remapped. With a
        /// parent the local transform values are kept. Awake/OnEnable run if the clone is active.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if ((object)src == null) throw new ArgumentException("Instantiate: not a GameObject or Component");
            var map = new Dictionary<Object, Object>();
            GameObject root = CloneTree(src, map);
            foreach (KeyValuePair<Object, Object> kv in map)
            {
                if (!(kv.Key is Component c)) continue;
                if (c is Behaviour b) ((Behaviour)kv.Value).on = b.on;
                // Only public instance fields are copied, unlike Unity, which also copies private
                // fields marked for serialization.
                foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (f.IsInitOnly) continue;
                    object v = f.GetValue(c);
                    // A list, array or other reference that is not an Object keeps the same
                    // instance in the clone, unlike Unity, which gives the clone its own
                    // serialized copy.
                    f.SetValue(kv.Value, v is Object o && map.TryGetValue(o, out Object r) ? r : v);
                }
            }
            root.name = src.name + "(Clone)";
            if (parent != null) root.tr.Attach(parent);
            else { Engine.SetScene(root, true); Engine.roots.Add(root); }
            Engine.Sync(root);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject s, Dictionary<Object, Object> map)
        {
            var g = new GameObject { name = s.name, tag = s.tag, self = s.self };
            map[s] = g;
            foreach (Component c in s.comps)
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                g.Add(n);
                map[c] = n;
                if (c is Transform t) { var nt = (Transform)n; nt.lp = t.lp; nt.lz = t.lz; nt.ls = t.ls; }
            }
            foreach (Transform k in s.tr.kids)
            {
                GameObject kg = CloneTree(k.gameObject, map);
                kg.tr.par = g.tr;
                g.tr.kids.Add(kg.tr);
            }
            return g;
        }

        /// <summary>
        /// Immediate (Unity defers to the frame end). A GameObject: OnDisable/OnDestroy on its
        /// hierarchy's awoken behaviours, then it is gone. A Component: removed from its object.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject g)
            {
                List<GameObject> all = Engine.Walk(g, false);
                foreach (GameObject o in all)
                    foreach (Component c in o.comps.ToArray()) Kill(c);
                if ((object)g.tr.par != null) g.tr.par.kids.Remove(g.tr); else Engine.roots.Remove(g);
                foreach (GameObject o in all) Engine.Mark(o);
            }
            else if (obj is Component c)
            {
                if (c is Transform) { Debug.LogError("Destroying a Transform is not allowed"); return; }
                Kill(c);
                c.go.comps.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        static void Kill(Component c)
        {
            if (!(c is Behaviour b)) return;
            if (b.live) { b.live = false; Engine.Call(b, "OnDisable"); }
            if (b.awoken) Engine.Call(b, "OnDestroy");
            Engine.StopAll(b);
        }

        /// <summary>Active scene objects only (never assets).</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var l = new List<T>();
            foreach (GameObject g in Engine.Walk(null, true))
            {
                if (g is T t) l.Add(t);
                foreach (Component c in g.comps) if (c is T tc) l.Add(tc);
            }
            return l.ToArray();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] a = FindObjectsOfType<T>();
            return a.Length > 0 ? a[0] : null;
        }
    }

    public class GameObject : Object
    {
        internal Transform tr;
        internal List<Component> comps = new List<Component>();
        internal bool inScene, self = true;

        internal GameObject() { }

        /// <summary>A scene object, active, at the root.</summary>
        public GameObject(string name)
        {
            this.name = name;
            Add(new Transform());
            inScene = true;
            Engine.roots.Add(this);
        }

        public Transform transform { get { return tr; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any string is accepted, unlike Unity, where setting a tag that is not defined raises an
        /// error.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get { return self; } }
        public bool activeInHierarchy { get { return self && (tr.par == null || tr.par.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (self == value) return;
            self = value;
            Engine.Sync(this);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in comps) if (c is T t) return t;
            return default(T);
        }

        /// <summary>Adding a RectTransform replaces the Transform (parent, children and values kept).</summary>
        public T AddComponent<T>() where T : Component
        {
            var c = (T)Activator.CreateInstance(typeof(T), true);
            if (c is Transform t)
            {
                Transform o = tr;
                t.par = o.par; t.kids = o.kids; t.lp = o.lp; t.lz = o.lz; t.ls = o.ls;
                foreach (Transform k in t.kids) k.par = t;
                if (o.par != null) o.par.kids[o.par.kids.IndexOf(o)] = t;
                comps[comps.IndexOf(o)] = t;
                t.go = this;
                tr = t;
                o.destroyed = true;
                return c;
            }
            Add(c);
            if (c is Behaviour b) b.Sync();
            return c;
        }

        internal void Add(Component c)
        {
            c.go = this;
            comps.Add(c);
            if (c is Transform t) tr = t;
        }

        /// <summary>
        /// An active scene object by name; "a/b/c" is c whose parent is b whose parent is a
        /// (a leading "/" makes a a root).
        /// </summary>
        public static GameObject Find(string name)
        {
            bool rooted = name.StartsWith("/");
            string[] p = name.TrimStart('/').Split('/');
            foreach (GameObject g in Engine.Walk(null, true))
            {
                Transform t = g.tr;
                int i = p.Length - 1;
                while (i >= 0 && t != null && t.name == p[i]) { t = t.par; i--; }
                if (i < 0 && (!rooted || t == null)) return g;
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.tr; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        internal bool on = true, awoken, live, started;

        /// <summary>Toggling on an active object sends OnEnable/OnDisable.</summary>
        public bool enabled { get { return on; } set { on = value; Sync(); } }

        // Brings the messages up to date with the object's state: Awake once when first active
        // in the scene, OnEnable/OnDisable as it goes live or not; inactive stops coroutines.
        internal void Sync()
        {
            if (destroyed || (object)go == null) return;
            bool act = go.inScene && go.activeInHierarchy;
            if (act && !awoken)
            {
                awoken = true;
                Engine.Call(this, "Awake");
                act = !destroyed && go.inScene && go.activeInHierarchy;
            }
            bool want = act && on;
            if (want && !live) { live = true; Engine.Call(this, "OnEnable"); }
            else if (!want && live) { live = false; Engine.Call(this, "OnDisable"); }
            if (!act) Engine.StopAll(this);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine at once up to its first yield; null (and an error) when inactive.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!go.inScene || !go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { e = routine, owner = this };
            Engine.cos.Add(c);
            Engine.Run(c);
            return c;
        }

        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
    }

    public class YieldInstruction { }

    /// <summary>
    /// Engine.Run waits only for WaitForSeconds, so yielding a Coroutine resumes a frame later,
    /// unlike Unity, which waits until that coroutine finishes.
    /// </summary>
    public class Coroutine : YieldInstruction
    {
        internal IEnumerator e;
        internal MonoBehaviour owner;
        internal bool done;
        internal double at;
        internal int frame;
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
