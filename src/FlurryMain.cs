using UnityEngine;

/// <summary>
/// The game's analytics wrapper: hands its events to Flurry.
/// </summary>
public class FlurryMain : MonoBehaviour {
    public static void logEvent(string eventName) {
        FlurrySDK.Flurry.LogEvent(eventName);
    }
}
