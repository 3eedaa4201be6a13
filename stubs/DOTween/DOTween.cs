// Stand-in for DOTween (not rebuilt): three float tweens with DOTween's default OutQuad ease, stepped by Engine.Step, and DOKill.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        internal static List<Tween> all = new List<Tween>();
        internal UnityEngine.Object target;
        internal Action<float> set;
        internal float from, to, duration, elapsed;
        internal TweenCallback onComplete;

        // Called by Engine.Step. A tween whose target was destroyed is dropped silently; tweens
        // run whether or not the target is active.
        internal static void StepAll(float dt)
        {
            foreach (Tween t in all.ToArray())
            {
                if (!t.target) { all.Remove(t); continue; }
                t.elapsed += dt;
                float k = t.duration > 0 ? Math.Min(1f, t.elapsed / t.duration) : 1f;
                t.set(k >= 1 ? t.to : t.from + (t.to - t.from) * (1 - (1 - k) * (1 - k)));
                if (k < 1) continue;
                all.Remove(t);
                if (t.onComplete == null) continue;
                try { t.onComplete(); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }

    public class Tweener : Tween
    {
        public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }
    }

    public static class ShortcutExtensions
    {
        // The start value is captured now; snapping rounds every value set.
        static Tweener Make(UnityEngine.Object target, float from, float to, float duration, bool snapping, Action<float> set)
        {
            var t = new Tweener { target = target, from = from, to = to, duration = duration };
            t.set = snapping ? v => set((float)Math.Round(v)) : set;
            Tween.all.Add(t);
            return t;
        }

        /// <summary>Drops the target's running tweens without completing them; returns how many.</summary>
        public static int DOKill(this Component target)
        {
            return Tween.all.RemoveAll(t => t.target == target);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Make(target, target.localPosition.y, endValue, duration, snapping, v =>
            {
                Vector3 p = target.localPosition;
                p.y = v;
                target.localPosition = p;
            });
        }

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            return Make(target, target.fillAmount, endValue, duration, false, v => target.fillAmount = v);
        }

        public static Tweener DOHorizontalNormalizedPos(this ScrollRect target, float endValue, float duration, bool snapping = false)
        {
            return Make(target, target.horizontalNormalizedPosition, endValue, duration, snapping, v => target.horizontalNormalizedPosition = v);
        }
    }
}

namespace DG.Tweening.Plugins.Options
{
    /// <summary>Only has to exist for a using directive.</summary>
    public struct FloatOptions { }
}
