// Stand-in for Unity's UI, Events and SceneManagement modules (not rebuilt): only the members the game uses.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { calls.Add(call); }
        /// <summary>Removes one listener equal to call (same method and target).</summary>
        public void RemoveListener(UnityAction call) { calls.Remove(call); }

        /// <summary>Calls a snapshot of the listeners; an exception is logged and the rest still run.</summary>
        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray())
            {
                try { call(); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }

        // Private, so every Instantiate'd button gets its own event.
        ButtonClickedEvent click = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { return click; } }
        public bool interactable = true;
    }

    public class ScrollRect : Behaviour
    {
        public float horizontalNormalizedPosition;
        /// <summary>Set by Engine.Step from the position change since the last Step (x only).</summary>
        public Vector2 velocity;
        internal float last;
    }

    public class GridLayoutGroup : Behaviour
    {
        public Vector2 cellSize = new Vector2(100, 100), spacing;
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Scene loading is not rebuilt; the namespace only has to exist.</summary>
    public static class SceneManager { }
}
