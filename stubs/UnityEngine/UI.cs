// Stand-in for Unity (not Unity itself): UI events, UnityEngine.UI and TMPro, with only the
// members the game's scripts and the example call.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray()) Engine.Guard(() => call());
        }

        /// <summary>A listener on a copied component is moved to the component's copy.</summary>
        internal UnityEvent Copy(IDictionary<Object, Object> map)
        {
            var e = new UnityEvent();
            foreach (UnityAction call in calls)
            {
                e.calls.Add(call.Target is Object o && map.TryGetValue(o, out Object to)
                    ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), to, call.Method)
                    : call);
            }
            return e;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; } = "";

        internal override string Shown() => text;
    }

    public class Button : Component
    {
        public UnityEvent onClick { get; set; } = new UnityEvent();
    }

    public class InputField : Component
    {
        /// <summary>The field that typed text goes into.</summary>
        internal static InputField focused;

        public string text { get; set; } = "";

        public void ActivateInputField() => focused = this;

        internal override string Shown() => text;
    }

    public class ScrollRect : Component
    {
        public float verticalNormalizedPosition { get; set; }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text { get; set; } = "";

        internal override string Shown() => text;
    }
}
