// Stand-in for the Unity engine's parts that the main menu uses: canvases, animators, sprites and
// UI images, the audio listener, and Social, the platform's sign-in, leaderboards and
// achievements: a service these machines lack, so it answers as a signed-out user unless a test or
// the example switches SignInWorks on.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public partial class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public partial class Animator : Behaviour { }

    public partial class Sprite : Object { }

    public partial class AudioListener : Behaviour { }

    public static partial class Social
    {
        private static readonly LocalUser user = new LocalUser();

        /// <summary>Stand-in switch (not Unity's API): whether signing in succeeds. Setting it signs the user out.</summary>
        public static bool SignInWorks
        {
            get { return user.works; }
            set { user.works = value; user.authenticated = false; }
        }

        public static ILocalUser localUser { get { return user; } }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (user.authenticated) Debug.Log("Social: achievement " + achievementID + " " + progress);
            if (callback != null) callback(user.authenticated);
        }

        public static void ShowLeaderboardUI() { if (user.authenticated) Debug.Log("Social: leaderboards shown"); }
        public static void ShowAchievementsUI() { if (user.authenticated) Debug.Log("Social: achievements shown"); }

        private class LocalUser : ILocalUser
        {
            internal bool works;
            public bool authenticated { get; internal set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = works;
                callback(authenticated);
            }
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine.UI
{
    public partial class Image : MonoBehaviour
    {
        public Sprite sprite;
    }
}
