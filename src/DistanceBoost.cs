using UnityEngine;

public class DistanceBoost : MonoBehaviour {
    // Seconds of distance boost already used in this run; the stage's timed points (fog changes,
    // the stop) come that much earlier.
    public static float UsedBoostTime;
}
