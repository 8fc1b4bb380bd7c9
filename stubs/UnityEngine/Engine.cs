// Host side of the stand-in for Unity (not Unity itself, and not a Unity API): the player loop,
// coroutines, deferred destroys, typing, clicks and the screen that the engine provides. The
// example drives the game through the public members here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Game time of one frame, in seconds.</summary>
        public const float FrameTime = 0.1f;

        internal static readonly List<Component> live = new List<Component>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(GameObject obj, float at)> doomed = new List<(GameObject, float)>();
        static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static Dictionary<Component, string> screen = new Dictionary<Component, string>();
        static bool playing;
        static int frame;

        static float time => frame * FrameTime;

        class Routine
        {
            public IEnumerator body;
            public int frame;
            public float due = -1;
            public bool endOfFrame;
        }

        /// <summary>Host: ends the current scene so that a new one can be built.</summary>
        public static void Reset()
        {
            foreach (Component c in live)
            {
                c.destroyed = c.gameObject.destroyed = true;
            }
            live.Clear();
            routines.Clear();
            doomed.Clear();
            screen.Clear();
            playing = false;
            frame = 0;
            InputField.focused = null;
        }

        /// <summary>Host: true while a coroutine waits to go on.</summary>
        public static bool Waiting => routines.Count > 0;

        /// <summary>
        /// Host: runs one frame with these keys pressed this frame, held, and axis values: Awake and
        /// Start where due, Update, coroutines, then the end of the frame.
        /// </summary>
        public static void Frame(ICollection<KeyCode> pressed, ICollection<KeyCode> held, IDictionary<string, float> axes)
        {
            playing = true;
            Input.pressed = pressed;
            Input.held = held;
            Input.axes = axes;
            Time.deltaTime = FrameTime;
            Component[] now = live.ToArray();
            foreach (Component c in now) Wake(c);
            foreach (Component c in now.Where(c => c.awoken && !c.started && Active(c)))
            {
                c.started = true;
                Call(c, "Start");
            }
            foreach (Component c in now.Where(c => c.started && Active(c))) Call(c, "Update");
            foreach (Routine r in routines.ToArray().Where(r => !r.endOfFrame && (r.due < 0 ? r.frame < frame : time >= r.due - 1e-4f)))
            {
                routines.Remove(r);
                Run(r.body);
            }
            foreach (Routine r in routines.ToArray().Where(r => r.endOfFrame))
            {
                routines.Remove(r);
                Run(r.body);
            }
            foreach (var d in doomed.ToArray().Where(d => time >= d.at - 1e-4f))
            {
                doomed.Remove(d);
                d.obj.transform.parent?.children.Remove(d.obj.transform);
                Kill(d.obj);
            }
            frame++;
        }

        /// <summary>Host: types into the focused input field, if it is on screen.</summary>
        public static bool Type(string text)
        {
            if (!InputField.focused || !Active(InputField.focused)) return false;
            InputField.focused.text += text;
            return true;
        }

        /// <summary>Host: clicks the first button of this name that is active in the hierarchy.</summary>
        public static bool Click(string name)
        {
            Button button = live.OfType<Button>().FirstOrDefault(b => b.name == name && Active(b));
            button?.onClick.Invoke();
            return button != null;
        }

        /// <summary>
        /// Host: what changed on screen since the last call, in hierarchy order: "name: value" for
        /// each text, animator bool or material list that appeared or changed, "- name: value" for
        /// each one that went away.
        /// </summary>
        public static List<string> Changes()
        {
            var now = new Dictionary<Component, string>();
            foreach (Transform root in live.OfType<Transform>().Where(t => t.parent == null)) Collect(root, now);
            List<string> lines = screen.Where(s => !now.ContainsKey(s.Key)).Select(s => "- " + s.Key.name + ": " + s.Value).ToList();
            lines.AddRange(now.Where(s => !screen.TryGetValue(s.Key, out string was) || was != s.Value).Select(s => s.Key.name + ": " + s.Value));
            screen = now;
            return lines;
        }

        static void Collect(Transform t, Dictionary<Component, string> now)
        {
            if (!t.gameObject.activeSelf) return;
            foreach (Component c in t.gameObject.components)
            {
                string shown = c.Shown();
                if (shown != null) now[c] = shown;
            }
            foreach (Transform child in t.children) Collect(child, now);
        }

        static bool Active(Component c) => !c.destroyed && c.gameObject.activeInHierarchy;

        internal static void Added(Component c) => live.Add(c);

        /// <summary>During play, Awake runs at once on a component added or copied onto an active object.</summary>
        internal static void WakeDuringPlay(Component c)
        {
            if (playing) Wake(c);
        }

        static void Wake(Component c)
        {
            if (c is MonoBehaviour && !c.awoken && Active(c))
            {
                c.awoken = true;
                Call(c, "Awake");
            }
        }

        static void Call(Component c, string name)
        {
            if (!methods.TryGetValue((c.GetType(), name), out MethodInfo m))
            {
                for (System.Type t = c.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, System.Type.EmptyTypes);
                }
                methods[(c.GetType(), name)] = m;
            }
            if (m != null) Guard(() => m.Invoke(c, null));
        }

        /// <summary>An exception is logged and the loop goes on, as in Unity.</summary>
        internal static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e is TargetInvocationException ? e.InnerException : e);
            }
        }

        internal static void StartCoroutine(IEnumerator body) => Run(body);

        static void Run(IEnumerator body)
        {
            bool more = false;
            Guard(() => more = body.MoveNext());
            if (!more) return;
            routines.Add(new Routine
            {
                body = body,
                frame = frame,
                due = body.Current is WaitForSeconds w ? time + w.seconds : -1,
                endOfFrame = body.Current is WaitForEndOfFrame
            });
        }

        internal static void Destroy(Object obj, float t) => doomed.Add(((GameObject)obj, time + t));

        static void Kill(GameObject g)
        {
            g.destroyed = true;
            foreach (Component c in g.components)
            {
                c.destroyed = true;
                live.Remove(c);
            }
            foreach (Transform child in g.transform.children) Kill(child.gameObject);
        }
    }
}
