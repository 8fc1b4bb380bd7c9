// Stand-in for Unity (not Unity itself): input, ray casts against box colliders, the animator and
// renderer, with only the members the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        None,
        Return,
        Escape,
        Tab,
        E,
        M,
        LeftShift,
        RightShift,
        LeftControl
    }

    /// <summary>The host sets what is pressed this frame, held through it, and the axis values.</summary>
    public static class Input
    {
        internal static ICollection<KeyCode> pressed = new HashSet<KeyCode>();
        internal static ICollection<KeyCode> held = new HashSet<KeyCode>();
        internal static IDictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) =>
            Raycast(origin, direction, out hitInfo, float.PositiveInfinity);

        /// <summary>
        /// The nearest box collider active in the hierarchy that the ray enters within maxDistance;
        /// no hit for a zero direction, nor on a box that the ray starts in.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float length = direction.magnitude;
            if (length == 0) return false;
            Vector3 d = direction * (1 / length);
            float best = maxDistance;
            foreach (BoxCollider box in Engine.live.OfType<BoxCollider>().Where(b => b.gameObject.activeInHierarchy))
            {
                Vector3 c = box.transform.position + box.center;
                float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                for (int i = 0; i < 3; i++)
                {
                    float lo = c[i] - box.size[i] / 2 - origin[i], hi = c[i] + box.size[i] / 2 - origin[i];
                    if (d[i] == 0)
                    {
                        if (lo > 0 || hi < 0) exit = float.NegativeInfinity;
                        continue;
                    }
                    enter = Math.Max(enter, Math.Min(lo / d[i], hi / d[i]));
                    exit = Math.Min(exit, Math.Max(lo / d[i], hi / d[i]));
                }
                if (enter >= 0 && enter <= exit && enter <= best)
                {
                    best = enter;
                    hitInfo = new RaycastHit { collider = box, point = origin + d * enter };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class Animator : Component
    {
        internal readonly SortedDictionary<string, bool> bools = new SortedDictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;

        internal override string Shown() => bools.Count == 0 ? null : string.Join(", ", bools.Select(b => b.Key + "=" + b.Value));
    }

    public class Renderer : Component
    {
        Material[] shared = new Material[0];

        /// <summary>The getter returns a copy of the array.</summary>
        public Material[] materials
        {
            get => (Material[])shared.Clone();
            set => shared = (Material[])value.Clone();
        }

        internal override string Shown() => "materials " + string.Join(", ", shared.Select(m => m.name));
    }
}
