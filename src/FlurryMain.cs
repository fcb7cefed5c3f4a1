using UnityEngine;

/// <summary>
/// The game's analytics wrapper: hands its events to Flurry.
/// </summary>
public class FlurryMain : MonoBehaviour {
    public static void logEvent(string eventName) {
        FlurrySDK.Flurry.LogEvent(eventName);
    }

    // The ship equipped, the stage's end and the final statistics' buttons.
    public enum ships { SHIP1, SHIP2, SHIP3 }

    public static void sendWinLevel(int time, int level, ships ship, int scores, int coins) {
        logEvent("LEVEL_WIN level=" + level + " ship=" + ship + " time=" + time + " scores=" + scores + " coins=" + coins);
    }
    public static void sendLoseLevel(int time, int level, ships ship) {
        logEvent("LEVEL_LOSE level=" + level + " ship=" + ship + " time=" + time);
    }
    public static void finalCheckXClose(int level) {
        logEvent("FC_X_CLOSE level=" + level);
    }
    public static void finalCheckReplayTap(int level) {
        logEvent("FC_REPLAY level=" + level);
    }
}
