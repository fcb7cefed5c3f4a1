using System;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds a scene that holds the event's AlertController and its debug
/// panel, runs frames, and presses the panel's buttons named on the command line, in order.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        GameObject panel = new GameObject("Alert");
        panel.AddComponent<AlertController>();
        EngineHost.RunFrame(0.1f);
        foreach (string button in args)
        {
            Console.WriteLine("> " + button);
            EngineHost.PressButton(button);
            EngineHost.RunFrame(0.1f);
        }
        return 0;
    }
}
