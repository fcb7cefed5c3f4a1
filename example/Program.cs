using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds a scene that holds the event's AlertController and its debug
/// panel, runs frames, and presses the panel's buttons named on the command line, in order.
/// When the game asks for an event, it is handed one as the game server would: event 1, an
/// hour long, with two prize stairs; the scores the game hands over for it are logged.
/// With "menu" first, it also plays the main menu scene (MainMenuScene): the later names that are
/// MainGUI's buttons (Lab, Tech, ShowSettings, ShowHungar, GoSurvival, EnegryButton, ShowIAP_Coins,
/// ShowIAP_Crystal, ShowIAP_Chest, ShowIAP_Restore, RankButton, ScoreBtn) are pressed on it,
/// "MainMenu" loads the menu's level (its alert panel and online objects built anew), "Board N" sends
/// the score N to today's board and asks for the day's prize, and after each the menu's
/// state is printed. With "menu loop" it plays the whole loop of StageScene instead.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        AlertController.onLoadAlertFromServer += (alert, scores) => AlertController.getAlertById(1, "3600", new Dictionary<int, Prize> {
            { 0, new Prize { id = 1, cost_scores = 100, path = "Prizes/1", count = 5 } },
            { 1, new Prize { id = 2, cost_scores = 300, path = "Prizes/2", count = 1 } },
        });
        AlertController.onSendAlertScores += (alert, scores, prize) => Debug.Log("Scores handed over: event " + alert + " scores " + scores + " prize " + prize);
        Action alertPanel = () => new GameObject("Alert").AddComponent<AlertController>();
        MainGUI menu = args.Length > 0 && args[0] == "menu" ? MainMenuScene.Build(alertPanel) : null;
        if (!menu) alertPanel();
        EngineHost.RunFrame(0.1f);
        if (menu) Console.WriteLine(MainMenuScene.Show(menu));
        if (menu && args.Length > 1 && args[1] == "loop") { StageScene.Loop(menu); return 0; }
        foreach (string button in menu ? args.Skip(1) : args)
        {
            Console.WriteLine("> " + button);
            if (button == "MainMenu") Application.LoadLevel(button);
            else if (menu && button.StartsWith("Board ")) MainMenuScene.Board(int.Parse(button.Substring(6)));
            else if (menu && typeof(MainGUI).GetMethod(button, Type.EmptyTypes) != null) menu.SendMessage(button);
            else EngineHost.PressButton(button);
            for (int i = 0; i < (menu ? 15 : 1); i++) { EngineHost.RunFrame(0.1f); Thread.Sleep(menu ? 20 : 0); }
            if (menu) Console.WriteLine(MainMenuScene.Show(menu));
        }
        return 0;
    }
}
