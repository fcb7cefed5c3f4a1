// Stand-in for the Unity engine: the members the enemy waves (Respawn, Wing) call: the main
// camera's projection, mesh renderers and materials, typed Resources.Load, Rect from position and
// size, and the editor attributes AddComponentMenu and HideInInspector.
using System;

namespace UnityEngine
{
    public partial class Camera
    {
        /// <summary>The first enabled camera tagged "MainCamera", or null.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in FindObjectsOfType<Camera>())
                    if (c.enabled && c.tag == "MainCamera") return c;
                return null;
            }
        }

        /// <summary>Pixels from the screen's bottom left; z is the distance in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float scale = Screen.height * 0.5f / Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Vector3(Screen.width * 0.5f + p.x / p.z * scale, Screen.height * 0.5f + p.y / p.z * scale, p.z);
        }
    }

    public partial class Renderer : Component
    {
        public Material[] sharedMaterials = new Material[0];
    }

    public partial class MeshRenderer : Renderer { }

    public static partial class Resources
    {
        public static T Load<T>(string path) where T : Object { return Load(path) as T; }
    }

    public partial struct Rect
    {
        public Rect(Vector2 position, Vector2 size) : this(position.x, position.y, size.x, size.y) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}
