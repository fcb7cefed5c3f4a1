using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Counts down to EndTime (DateTime ticks), showing what is left as hh:mm:ss; at the end it stops
/// and sends DoneMessage to DoneTarget.
/// </summary>
public class UI_Timer : MonoBehaviour {
    public long EndTime;
    public bool Stop;
    // While set, ReStart leaves the timer as it is.
    public bool noStart;
    public GameObject Art;
    public Text TimeText;
    public GameObject DoneTarget;
    public string DoneMessage;

    public void ReStart(int h, int m, int s) {
        if (noStart) return;
        EndTime = DateTime.Now.Add(new TimeSpan(h, m, s)).Ticks;
        Stop = false;
    }

    void Update() {
        if (Stop || EndTime == 0) return;
        TimeSpan left = new TimeSpan(Math.Max(0, EndTime - DateTime.Now.Ticks));
        TimeText.text = string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);
        if (left.Ticks == 0) {
            Stop = true;
            if (DoneTarget) DoneTarget.SendMessage(DoneMessage);
        }
    }
}
