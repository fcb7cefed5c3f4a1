// Stand-in for the Flurry analytics plug-in, a service these machines lack: it only logs each
// event it is handed.
using UnityEngine;

namespace FlurrySDK
{
    public static class Flurry
    {
        public static void LogEvent(string eventName)
        {
            Debug.Log("Flurry event: " + eventName);
        }
    }
}
