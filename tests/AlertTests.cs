/*
 * Drives the static Alert event state through AlertController and AlertManager and checks what
 * survives a restart. Each test fills the event with getAlertById and the two prizes of TwoStairs,
 * then changes scores or stairs. It then calls FreshProcess to forget every saved field before
 * loading again, so only what went into the save file under SaveFolder can come back. Raised
 * counts how often a call asks for the event again through onLoadAlertFromServer, which tells a
 * loaded save from a missing or ended one. The last test writes and reads SerializeAlert directly
 * through a memory stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class AlertTests : Scene
{
    /// <summary>
    /// Every test starts from the forgotten state, so statics left by an earlier test cannot leak
    /// in.
    /// </summary>
    public AlertTests()
    {
        FreshProcess();
    }

    private static Dictionary<int, Prize> TwoStairs()
    {
        // Stair 0 costs 100 scores and stair 1 costs 300; the first prize's id 1 and count 5 show
        // up in the panel's log in DebugPanelButtonsWork.
        return new Dictionary<int, Prize> {
            { 0, new Prize { id = 1, cost_scores = 100, path = "p1", count = 5 } },
            { 1, new Prize { id = 2, cost_scores = 300, path = "p2", count = 7 } },
        };
    }

    // What a new process has before it loads anything: every field the save holds forgotten.
    private static void FreshProcess()
    {
        Alert.id = -1;
        Alert.name = string.Empty;
        Alert.description = string.Empty;
        Alert.stairs = null;
        Alert.prev_index_stair = -1;
        Alert.time_end = -1;
        Alert.now_relative_seconds = -1;
        Alert.scores = 0;
        Alert.is_first_upd = true;
        Alert.prize_count = 0;
    }

    /// <summary>
    /// The handler is removed in finally, so a failing call does not leave it on the static event
    /// for later tests.
    /// </summary>
    private static int Raised(Action act)
    {
        int raised = 0;
        AlertController.loadAlertFromServer handler = (alert, scores) => raised++;
        AlertController.onLoadAlertFromServer += handler;
        try { act(); } finally { AlertController.onLoadAlertFromServer -= handler; }
        return raised;
    }

    [Fact]
    public void TimedEventIsKeptAcrossStarts()
    {
        // Nothing is saved yet, so starting asks once for the event.
        Assert.Equal(1, Raised(AlertController.initAlert));

        AlertController.getAlertById(1, "3600", TwoStairs());
        Assert.Equal("Ant Bear", Alert.name);
        Assert.Equal("Protect the convoy until it reaches the gate", Alert.description);
        // TwoStairs sets no names, so this one is expected to come from getAlertById.
        Assert.Equal("Captain", Alert.stairs[1].name);
        Assert.True(File.Exists(Path.Combine(SaveFolder, "acf545.dat")));
        Alert.prev_index_stair = 0;
        Alert.prize_count = 4;
        Alert.is_first_upd = false;
        AlertController.addScores(120);
        double received = Alert.now_relative_seconds;

        FreshProcess();
        // With the save present, starting asks nothing, and every field listed below comes back as
        // it was written.
        Assert.Equal(0, Raised(AlertController.initAlert));
        Assert.Equal(new object[] { 1, "Ant Bear", "Protect the convoy until it reaches the gate", "p2", 0, 3600.0, received, 120, false, 4 },
            new object[] { Alert.id, Alert.name, Alert.description, Alert.stairs[1].path, Alert.prev_index_stair, Alert.time_end,
                Alert.now_relative_seconds, Alert.scores, Alert.is_first_upd, Alert.prize_count });
        // The saved end is 3600 seconds away; the range allows up to two seconds to pass since
        // getAlertById.
        Assert.InRange(AlertController.getAlertTimeToEnd(), 3598, 3600);

        // Exactly at the end counts as ended, and a broken save counts as none.
        AlertController.getAlertById(2, "0", TwoStairs());
        FreshProcess();
        Assert.Equal(1, Raised(AlertController.initAlert));
        // Two bytes are too short to read as a save, so starting treats it as missing and asks
        // again.
        File.WriteAllBytes(Path.Combine(SaveFolder, "acf545.dat"), new byte[] { 1, 2 });
        Assert.Equal(1, Raised(AlertController.initAlert));
    }

    [Fact]
    public void ScoresGrantOneStairAtATimeOrGoToListeners()
    {
        AlertController.getAlertById(1, "3600", TwoStairs());
        // 350 is enough for stair 0 (100) and stair 1 (300).
        AlertController.addScores(350);
        FreshProcess();
        AlertManager.LoadAlert();
        Assert.Equal(350, Alert.scores);

        // Each sendScores grants at most one stair: the first gives stair 0, the second stair 1,
        // and the third finds none left, so prize_count stops at 2.
        AlertController.sendScores();
        Assert.Equal(0, Alert.prev_index_stair);
        Assert.Equal(1, Alert.prize_count);
        AlertController.sendScores();
        AlertController.sendScores();
        Assert.Equal(1, Alert.prev_index_stair);
        FreshProcess();
        AlertManager.LoadAlert();
        Assert.Equal(2, Alert.prize_count);

        int id, count;
        Assert.False(AlertManager.isSendPrize(out id, out count));

        // reloadAlert empties the stairs and resets the stair index, after which no prize is
        // pending.
        AlertManager.reloadAlert();
        Assert.Equal(-1, Alert.prev_index_stair);
        Assert.Empty(Alert.stairs);
        Assert.False(AlertManager.isSendPrize());
    }

    [Fact]
    public void OnlineSettingHandsScoresToListeners()
    {
        // With this setting on, sendScores hands the scores to the onSendAlertScores listeners
        // instead of granting stair 0, which 120 would reach.
        PlayerPrefs.SetInt("IS_AL_ONL", 1);
        AlertController.getAlertById(2, "60", TwoStairs());
        AlertController.addScores(120);
        List<string> sent = new List<string>();
        AlertController.sendAlertScores handler = (alert, scores, prize) => sent.Add(alert + "/" + scores + "/" + prize);
        AlertController.onSendAlertScores += handler;
        try { AlertController.sendScores(); } finally { AlertController.onSendAlertScores -= handler; }
        Assert.Equal(new[] { "2/120/True" }, sent);
        Assert.Equal(-1, Alert.prev_index_stair);
    }

    [Fact]
    public void DebugPanelButtonsWork()
    {
        new GameObject("Alert").AddComponent<AlertController>();
        AlertController.getAlertById(1, "600", TwoStairs());
        List<string> sent = new List<string>();
        AlertController.sendAlertScores handler = (alert, scores, prize) => sent.Add(alert + "/" + scores + "/" + prize);
        AlertController.onSendAlertScores += handler;
        // Debug.Log writes to the console here, so redirecting Console.Out captures the panel's
        // messages; finally puts the console back.
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        // A press takes effect during the next frame, when the panel's buttons are drawn.
        Action<string> press = button => { EngineHost.PressButton(button); EngineHost.RunFrame(0.1f); };
        int asked;
        try
        {
            foreach (string button in new[] { "Add50Scores", "Add50Scores", "SendScores", "GetTime", "ShowAlert" })
                press(button);
            FreshProcess();
            press("LoadAlert");
            // The two Add50Scores gave 100, and SendScores granted stair 0.
            Assert.True(Alert.id == 1 && Alert.scores == 100 && Alert.prev_index_stair == 0 && Alert.prize_count == 1);
            press("SendScores 1220");
            press("ReloadAlert");
            Assert.Equal(-1, Alert.id);
            // After ReloadAlert nothing is loaded, so InitAlert asks once for the event.
            asked = Raised(() => press("InitAlert"));
        }
        finally
        {
            Console.SetOut(console);
            AlertController.onSendAlertScores -= handler;
        }
        string text = log.ToString();
        Assert.Contains("ADD PRZ: id:: 1 ccount:: 5", text);
        // Some time has passed since the 600-second event was set, so the time left prints as 599.
        Assert.Contains("GetTime: 599" + Environment.NewLine, text);
        Assert.Contains("scores: 100 relat seconds:", text);
        Assert.Contains("prevStairs: 0", text);
        // Only the explicit "SendScores 1220" press reaches listeners, with false as its last
        // argument.
        Assert.Equal(new[] { "1/1220/False" }, sent);
        Assert.Equal(1, asked);
    }

    [Fact]
    public void SaveFormatKeepsNullsApartFromEmpties()
    {
        // Covers null stairs, an empty dictionary and a dictionary holding a null prize; each must
        // come back in the same form.
        foreach (Dictionary<int, Prize> stairs in new[] { null, new Dictionary<int, Prize>(), new Dictionary<int, Prize> { { 0, null } } })
        {
            Alert.stairs = stairs;
            Alert.name = null;
            Alert.description = string.Empty;
            MemoryStream data = new MemoryStream();
            SerializeAlert saved = new SerializeAlert();
            saved.getFromStatic();
            saved.writeTo(new BinaryWriter(data));
            // Changing the statics after writing makes sure the values asserted after setToStatic
            // come from the stream.
            Alert.stairs = TwoStairs();
            Alert.name = "x";
            data.Position = 0;
            SerializeAlert loaded = new SerializeAlert();
            loaded.readFrom(new BinaryReader(data));
            loaded.setToStatic();
            Assert.Null(Alert.name);
            Assert.Equal(string.Empty, Alert.description);
            if (stairs == null) Assert.Null(Alert.stairs);
            else Assert.Equal(stairs.Count, Alert.stairs.Count);
        }
        // The loop's last case leaves the null prize under key 0.
        Assert.Null(Alert.stairs[0]);
    }
}
