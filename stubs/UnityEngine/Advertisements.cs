// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad network here, every
// ad shown reports Result (Finished unless a test or the example switches it) at once.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        // The stand-in switch.
        public static ShowResult Result = ShowResult.Finished;

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Advertisement.Show " + placementId + ": " + Result);
            if (options != null && options.resultCallback != null)
                options.resultCallback(Result);
        }
    }
}
