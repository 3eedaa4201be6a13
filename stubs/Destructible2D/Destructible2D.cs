// Stand-in for Destructible2D (not rebuilt): a destructible alpha texture and an explosion that clears a disc in it.
using UnityEngine;

namespace Destructible2D
{
    /// <summary>
    /// AlphaTex is drawn (width, height) / pixelsPerUnit world units times the lossy scale,
    /// centred on the transform and turned by its world z rotation.
    /// </summary>
    public class D2dDestructible : MonoBehaviour
    {
        public Texture2D AlphaTex;
        public float pixelsPerUnit = 100f;

        // A private copy, so carving one clone does not carve the others.
        void Awake()
        {
            if (AlphaTex != null) AlphaTex = AlphaTex.Clone();
        }

        // Sets alpha 0 on the texels whose centres lie inside the world disc (centre, radius).
        internal void Stamp(Vector2 centre, float radius)
        {
            Vector3 s = transform.lossyScale;
            int w = AlphaTex.width, h = AlphaTex.height;
            float sx = w / pixelsPerUnit * s.x, sy = h / pixelsPerUnit * s.y;
            if (sx == 0 || sy == 0) return;
            Vector2 l = Quaternion.Euler(0, 0, -transform.eulerAngles.z) * (Vector3)(centre - (Vector2)transform.position);
            float u = (l.x / sx + 0.5f) * w, v = (l.y / sy + 0.5f) * h;
            float ru = radius / Mathf.Abs(sx) * w, rv = radius / Mathf.Abs(sy) * h;
            for (int y = Mathf.Max(0, Mathf.FloorToInt(v - rv)); y <= Mathf.Min(h - 1, Mathf.FloorToInt(v + rv)); y++)
                for (int x = Mathf.Max(0, Mathf.FloorToInt(u - ru)); x <= Mathf.Min(w - 1, Mathf.FloorToInt(u + ru)); x++)
                {
                    float dx = (x + 0.5f - u) / ru, dy = (y + 0.5f - v) / rv;
                    if (dx * dx + dy * dy > 1) continue;
                    Color c = AlphaTex.GetPixel(x, y);
                    c.a = 0;
                    AlphaTex.SetPixel(x, y, c);
                }
            AlphaTex.Apply();
        }
    }

    /// <summary>When enabled, clears a disc of diameter StampSize.x (world units) at its position in every active destructible.</summary>
    public class D2dExplosion : MonoBehaviour
    {
        public Vector2 StampSize = Vector2.one;

        void OnEnable()
        {
            float r = StampSize.x / 2;
            if (r <= 0) return;
            foreach (D2dDestructible d in FindObjectsOfType<D2dDestructible>())
                if (d.enabled && d.AlphaTex != null) d.Stamp(transform.position, r);
        }
    }
}
