// Stand-in for the Unity engine's UI module (UnityEngine.UI).
namespace UnityEngine.UI
{
    public partial class Text : MonoBehaviour
    {
        public string text = string.Empty;
    }
}
