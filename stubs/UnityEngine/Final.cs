// Stand-in for the Unity engine's parts that the final statistics use: the scene's fog switch,
// sibling order, image colour, and Social's score report (Social itself is the sign-in
// stand-in of Menu.cs: a signed-out user unless switched).
using System;

namespace UnityEngine
{
    public static partial class RenderSettings
    {
        public static bool fog = true;
    }

    public partial class Transform
    {
        public void SetAsFirstSibling() { SetSibling(0); }
        public void SetAsLastSibling() { SetSibling(-1); }

        private void SetSibling(int index)
        {
            if (parentValue == null) return;
            EngineHost.RemoveRef(parentValue.children, this);
            parentValue.children.Insert(index < 0 ? parentValue.children.Count : index, this);
        }
    }

    public static partial class Social
    {
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (localUser.authenticated) Debug.Log("Social: score " + score + " to " + board);
            if (callback != null) callback(localUser.authenticated);
        }
    }
}

namespace UnityEngine.UI
{
    public partial class Image
    {
        public Color color = Color.white;
    }
}
