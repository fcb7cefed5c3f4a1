// Stand-in for the Unity engine's parts that the in-stage HUD, dialogs and tutorials use: UI input
// fields and toggles, image fill, rect transforms, animator flags, the camera's screen-to-world
// projection, the platform and the touch screen's pressure support (off unless the host sets it),
// and Debug.LogFormat.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Animator
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { bool b; return bools.TryGetValue(name, out b) && b; }
    }

    public partial class Camera
    {
        /// <summary>The inverse of WorldToScreenPoint: screen pixels, z the distance in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float scale = Screen.height * 0.5f / Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            Vector3 p = new Vector3((position.x - Screen.width * 0.5f) * position.z / scale, (position.y - Screen.height * 0.5f) * position.z / scale, position.z);
            return transform.position + transform.rotation * p;
        }
    }

    public partial class RectTransform : Transform { }

    public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, LinuxPlayer = 13 }

    public static partial class Application
    {
        public static RuntimePlatform platform
        {
            get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer; }
        }
    }

    public static partial class Input
    {
        /// <summary>Whether the touch screen reports pressure (force touch); only the host sets it.</summary>
        public static bool touchPressureSupported { get; set; }
    }

    public static partial class Debug
    {
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
    }
}

namespace UnityEngine.UI
{
    public partial class Image
    {
        public float fillAmount = 1f;
    }

    public partial class InputField : MonoBehaviour { }

    public partial class Toggle : MonoBehaviour { }
}
