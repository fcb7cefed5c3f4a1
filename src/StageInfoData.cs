using UnityEngine;

/// <summary>
/// A stage of the database.
/// </summary>
public class StageInfoData {
    public string Id;
    public string Number;
    // The rank a player needs to open the stage.
    public int MinRank;
    // The stage's info window while it is open in the main menu.
    public UI_Wnd_StageInfo UI;

    // The stage's difficulty, analytics index, energy cost, title, levels and missions.
    public ChallengeTabType type;
    public int idx {
        get { return GameEnvironment.DataBase.Stages.IndexOf(this) + 1; }
    }
    public int EnergyCost = 5;
    public string Title {
        get { return "stage_title_" + Id; }
    }
    // The level of each difficulty; a blank one is the stage's Id.
    public string EasyLevel = string.Empty;
    public string MediumLevel = string.Empty;
    public string HardLevel = string.Empty;
    public StageMission[] Missions = {
        new StageMission { Text = "mis_kills", Counter = "Kills", Count = 30 },
        new StageMission { Text = "mis_scores", Counter = "Scores", Count = 3000, Type = MissionIncrement.Type.Progress },
        new StageMission { Text = "mis_coins", Counter = "Coins", Count = 500 },
        new StageMission { Text = "mis_win", Counter = "Win", Count = 3 },
        new StageMission { Text = "mis_time", Counter = "Time", Count = 120, Type = MissionIncrement.Type.Progress },
    };

    private string MissionKey(ChallengeTabType t, int i) {
        return Id + t.ToString() + "_Mission" + i;
    }

    /// <summary>
    /// Reads the missions' progress kept for that difficulty.
    /// </summary>
    public void LoadMissions(ChallengeTabType t) {
        for (int i = 0; i < Missions.Length; i++) {
            Missions[i].Progress = GameEnvironment.LoadInt(MissionKey(t, i));
            Missions[i].Done = GameEnvironment.LoadInt(MissionKey(t, i) + "_Done") == 1;
        }
    }

    // The missions completed: the stage's stars.
    public int MissionsProgress() {
        int n = 0;
        foreach (StageMission m in Missions) {
            if (m.Done) n++;
        }
        return n;
    }

    /// <summary>
    /// Adds the last run's counters to the missions not completed yet and keeps their progress;
    /// a one-run mission's gain that falls short is not kept.
    /// </summary>
    public void UpdateMissionProgress() {
        for (int i = 0; i < Missions.Length; i++) {
            if (!Missions[i].Done) {
                MissionIncrement.Add(Missions[i], Missions[i].Gain());
                bool fellShort = Missions[i].Type == MissionIncrement.Type.Progress && Missions[i].Progress < Missions[i].Count;
                GameEnvironment.SaveInt(MissionKey(type, i), fellShort ? 0 : Missions[i].Progress);
            }
        }
    }

    /// <summary>
    /// Completes the missions that reached their count: each is a star, and every PointOnRank
    /// stars a rank.
    /// </summary>
    public void Fix() {
        for (int i = 0; i < Missions.Length; i++) {
            if (!Missions[i].Done && Missions[i].Progress >= Missions[i].Count) {
                Missions[i].Done = true;
                GameEnvironment.SaveInt(MissionKey(type, i) + "_Done", 1);
                GameEnvironment.Stars++;
            }
        }
        GameEnvironment.Rank = Mathf.Max(GameEnvironment.Rank, GameEnvironment.Stars / GameEnvironment.PointOnRank);
    }
}
