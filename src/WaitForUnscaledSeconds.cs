using UnityEngine;

/// <summary>
/// Waits the given seconds of real time, so it also runs out while the time scale is 0.
/// </summary>
public class WaitForUnscaledSeconds : CustomYieldInstruction
{
    private float endTime;

    public WaitForUnscaledSeconds(float seconds)
    {
        endTime = Time.unscaledTime + seconds;
    }

    public override bool keepWaiting
    {
        get { return Time.unscaledTime < endTime; }
    }
}
