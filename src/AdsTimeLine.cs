using UnityEngine;
using System;

/// <summary>
/// When the shop's free offer may show again: Delay seconds after the last one, whose time (ticks)
/// is kept across starts in PlayerPrefs "AdsLastShow".
/// </summary>
public class AdsTimeLine {
    public const int Delay = 4 * 60 * 60;

    /// <summary>
    /// Seconds until the next offer, 0 or less when it may show now.
    /// </summary>
    public static int NextShowTime() {
        long last = long.Parse(PlayerPrefs.GetString("AdsLastShow", "0"));
        if (last == 0) return 0;
        return Delay - (int)new TimeSpan(DateTime.Now.Ticks - last).TotalSeconds;
    }
}
