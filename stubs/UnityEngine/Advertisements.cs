// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad network here, every
// ad shown reports Finished at once.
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
        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Advertisement.Show " + placementId + ": " + ShowResult.Finished);
            if (options != null && options.resultCallback != null)
                options.resultCallback(ShowResult.Finished);
        }
    }
}
