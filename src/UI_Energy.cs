using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The energy counter of the top panel: energy comes back one point every RestoreSeconds of
/// real time up to MaxEnergy, counted from a stamp kept across starts.
/// </summary>
public class UI_Energy : MonoBehaviour
{
    public static UI_Energy Instance;
    public Text Count;
    public Text TimeLeft;
    public int MaxEnergy = 30;
    public int RestoreSeconds = 300;

    // When the next point comes, 0 while the countdown is stopped
    private long next;

    public void OnEnable()
    {
        Instance = this;
        SinkTimer();
    }

    public void Update()
    {
        if (next == 0)
            return;
        long left = next - DateTime.Now.Ticks;
        if (left <= 0)
            SinkTimer();
        else
            TimeLeft.text = new TimeSpan(left).ToString(@"mm\:ss");
    }

    // Adds the points restored since the stamp and restarts the countdown to the next one
    public void SinkTimer()
    {
        long now = DateTime.Now.Ticks;
        long period = TimeSpan.TicksPerSecond * RestoreSeconds;
        long stamp = long.Parse(PlayerPrefs.GetString("EnergyTime", now.ToString()));
        if (GameEnvironment.Energy < MaxEnergy)
        {
            long n = (now - stamp) / period;
            GameEnvironment.Energy = (int)Math.Min(MaxEnergy, GameEnvironment.Energy + n);
            stamp += n * period;
        }
        if (GameEnvironment.Energy >= MaxEnergy)
            stamp = now;
        PlayerPrefs.SetString("EnergyTime", stamp.ToString());
        next = GameEnvironment.Energy < MaxEnergy ? stamp + period : 0;
        TimeLeft.text = string.Empty;
        Count.text = GameEnvironment.Energy.ToString("00");
    }

    // Stops the countdown; the stamp stays saved
    public void OnDisable()
    {
        next = 0;
    }
}
