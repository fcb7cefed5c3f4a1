using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds a scene that holds the event's AlertController and its debug
/// panel, runs frames, and presses the panel's buttons named on the command line, in order.
/// When the game asks for an event, it is handed one as the game server would: event 1, an
/// hour long, with two prize stairs.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        AlertController.onLoadAlertFromServer += (alert, scores) => AlertController.getAlertById(1, "3600", new Dictionary<int, Prize> {
            { 0, new Prize { idid = 1, cost_scores = 100, path = "Prizes/1", ccount = 5 } },
            { 1, new Prize { idid = 2, cost_scores = 300, path = "Prizes/2", ccount = 1 } },
        });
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
