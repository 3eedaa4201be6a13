// Stand-in for the Unity engine (not rebuilt): Transform and RectTransform, 2D only (rotation = z angle).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform par;
        internal List<Transform> kids = new List<Transform>();
        internal Vector3 lp, ls = Vector3.one;
        internal float lz;

        // Links to a new parent keeping the local values; keeps the scene roots and the scene flag in step.
        internal void Attach(Transform p)
        {
            if ((object)par != null) par.kids.Remove(this); else Engine.roots.Remove(gameObject);
            par = p;
            if (p != null) { p.kids.Add(this); Engine.SetScene(gameObject, p.gameObject.inScene); }
            else if (gameObject.inScene) Engine.roots.Add(gameObject);
        }

        /// <summary>Setting it keeps the world position, world z rotation and lossy scale.</summary>
        public Transform parent { get { return par; } set { SetParent(value); } }

        public void SetParent(Transform p)
        {
            if (ReferenceEquals(p, par)) return;
            Vector3 pos = position, s = lossyScale;
            float z = WorldZ;
            Attach(p);
            position = pos;
            lz = z - PZ;
            ls = Div(s, p != null ? p.lossyScale : Vector3.one);
            Engine.Sync(gameObject);
        }

        float PZ { get { return par != null ? par.WorldZ : 0; } }
        internal float WorldZ { get { return PZ + lz; } }

        public Vector3 position
        {
            get { return par == null ? lp : par.position + Quaternion.Euler(0, 0, par.WorldZ) * Mul(par.lossyScale, lp); }
            set { lp = par == null ? value : Div(Quaternion.Euler(0, 0, -par.WorldZ) * (value - par.position), par.lossyScale); }
        }
        public Vector3 localPosition { get { return lp; } set { lp = value; } }
        /// <summary>
        /// Only the z angle is kept, as in the rest of this stub, where Unity keeps the full 3D
        /// rotation.
        /// </summary>
        public Quaternion rotation { get { return Quaternion.Euler(0, 0, WorldZ); } set { lz = value.a - PZ; } }
        public Quaternion localRotation { get { return Quaternion.Euler(0, 0, lz); } set { lz = value.a; } }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { lz = value.z - PZ; } }
        public Vector3 localScale { get { return ls; } set { ls = value; } }
        public Vector3 lossyScale { get { return par == null ? ls : Mul(par.lossyScale, ls); } }
        public int childCount { get { return kids.Count; } }

        /// <summary>A direct-child path "a/b" (inactive children included), or null.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string n in path.Split('/'))
            {
                t = t.kids.Find(k => k.name == n);
                if (t == null) return null;
            }
            return t;
        }

        /// <summary>Self space: world position += rotation * v (not scaled).</summary>
        public void Translate(Vector3 translation) { position += rotation * translation; }

        /// <summary>
        /// Enumerates a copy of the child list taken at the call, so children reparented inside the
        /// loop are still visited, while Unity walks the live children by index.
        /// </summary>
        public IEnumerator GetEnumerator() { return kids.ToArray().GetEnumerator(); }

        static Vector3 Mul(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
        static float Div(float a, float b) { return b == 0 ? 0 : a / b; }
        static Vector3 Div(Vector3 a, Vector3 b) { return new Vector3(Div(a.x, b.x), Div(a.y, b.y), Div(a.z, b.z)); }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }
}
