// Stand-in for Unity's UI components (UnityEngine.UI, UnityEngine.Events): not the engine. Images,
// texts and buttons hold their state for the host to show; a button's click runs its listeners,
// the persistent ones (wired in a prefab, copied with it) first.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();
        List<(Object target, string method)> persistent = new List<(Object, string)>();

        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveListener(UnityAction call) { listeners.Remove(call); }
        public void RemoveAllListeners() { listeners.Clear(); }

        /// <summary>A call saved with the prefab: the public method of that name on the target, its defaults as arguments.</summary>
        public void AddPersistentListener(Object target, string method)
        {
            persistent.Add((target, method));
        }

        public void Invoke()
        {
            foreach ((Object target, string method) in persistent.ToList())
            {
                MethodInfo m = target.GetType().GetMethod(method);
                m.Invoke(target, m.GetParameters().Select(p => p.DefaultValue).ToArray());
            }
            listeners.ToList().ForEach(l => l());
        }

        internal UnityEvent CopyPersistent(Func<Object, Object> map)
        {
            var copy = (UnityEvent)Activator.CreateInstance(GetType());
            copy.persistent = persistent.Select(p => (map(p.target), p.method)).ToList();
            return copy;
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
        public float fillAmount = 1f;

        public void SetNativeSize()
        {
            if (sprite)
            {
                ((RectTransform)transform).sizeDelta = sprite.size;
            }
        }
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public bool interactable = true;

        /// <summary>False when the button or a canvas group above it refuses input.</summary>
        public bool IsInteractable()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                if (t.GetComponent<CanvasGroup>() is CanvasGroup g && !g.interactable)
                {
                    return false;
                }
            }
            return interactable;
        }
    }
}
