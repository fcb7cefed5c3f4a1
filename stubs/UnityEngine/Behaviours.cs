// Stand-in for the Unity engine: screen, camera, textures, box colliders and raycasts, gizmos,
// the immediate-mode GUI's labels, the keyboard, UI buttons and the editor attributes; and the
// host's hooks for them (hold a key, read the labels and gizmo lines of the last frame).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static partial class EngineHost
    {
        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        /// <summary>GUI.Label calls of the last frame.</summary>
        public static readonly List<(Rect position, string text)> Labels = new List<(Rect, string)>();

        /// <summary>Gizmos.DrawLine calls of the last frame, with the gizmo colour.</summary>
        public static readonly List<(Vector3 from, Vector3 to, Color color)> GizmoLines = new List<(Vector3, Vector3, Color)>();

        /// <summary>The key goes down in the next frame: Input.GetKeyDown returns true for it there.</summary>
        public static void HoldKey(KeyCode key) { held.Add(key); }

        static partial void ResetHooks()
        {
            held.Clear();
            keysDown.Clear();
            Labels.Clear();
            GizmoLines.Clear();
        }

        static partial void BeforeFrame()
        {
            keysDown.Clear();
            keysDown.UnionWith(held);
            held.Clear();
            Labels.Clear();
            GizmoLines.Clear();
        }
    }

    public static partial class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public partial class Texture2D : Object
    {
        public int width { get; private set; }
        public int height { get; private set; }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public partial class Camera : Behaviour
    {
        public float fieldOfView = 60f;
    }

    public partial class GUIText : Behaviour { }

    public partial class Collider : Component { }

    /// <summary>A box collider, kept axis-aligned: rotation is not applied to it.</summary>
    public partial class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float distance) { return origin + direction * distance; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
    }

    public static partial class Physics
    {
        /// <summary>The nearest box collider in the scene that the ray enters within maxDistance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = float.PositiveInfinity;
            foreach (GameObject go in EngineHost.scene)
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    if (!(c is BoxCollider box)) continue;
                    Vector3 half = Vector3.Scale(box.size, go.transform.lossyScale) * 0.5f;
                    Vector3 mid = go.transform.TransformPoint(box.center);
                    float enter = Enter(ray, mid - half, mid + half);
                    if (enter <= maxDistance && enter < nearest) nearest = enter;
                }
            }
            if (float.IsPositiveInfinity(nearest)) return false;
            hitInfo.distance = nearest;
            hitInfo.point = ray.GetPoint(nearest);
            return true;
        }

        // Distance along the ray where it enters the box (slab test); infinity when it misses
        // or starts inside, as a ray from inside a collider does not hit it.
        private static float Enter(Ray ray, Vector3 min, Vector3 max)
        {
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
            float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z };
            float[] hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (d[i] == 0f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return float.PositiveInfinity;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
            }
            return tmin <= tmax && tmin >= 0f ? tmin : float.PositiveInfinity;
        }
    }

    public static partial class Gizmos
    {
        public static Color color = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) { EngineHost.GizmoLines.Add((from, to, color)); }
    }

    public static partial class GUI
    {
        public static void Label(Rect position, string text) { EngineHost.Labels.Add((position, text)); }
    }

    public static partial class GUILayout
    {
        public static GUILayoutOption MinHeight(float minHeight) { return new GUILayoutOption(); }
        public static GUILayoutOption MaxWidth(float maxWidth) { return new GUILayoutOption(); }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow
    }

    public static partial class Input
    {
        /// <summary>True during the frame the key went down (EngineHost.HoldKey).</summary>
        public static bool GetKeyDown(KeyCode key) { return EngineHost.keysDown.Contains(key); }
    }

    public partial class GameObject
    {
        /// <summary>Sets the active state of the object and of every object under it.</summary>
        public void SetActiveRecursively(bool state)
        {
            SetActive(state);
            foreach (Transform child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(state);
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.UI
{
    public partial class Button : MonoBehaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>The click's listeners, called in the order they were added.</summary>
        public class ButtonClickedEvent
        {
            private readonly List<Action> listeners = new List<Action>();
            public void AddListener(Action call) { listeners.Add(call); }
            public void Invoke() { foreach (Action a in listeners.ToArray()) a(); }
        }
    }
}
