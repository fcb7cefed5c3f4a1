using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's data: stages, ships, achievements, tutorials and story replicas. GameEnvironment keeps
/// the progress in them (tutorials done, replicas shown).
/// </summary>
public class DataBase {
    public List<StageInfoData> Stages = new List<StageInfoData> {
        new StageInfoData { Id = "Stage1", Number = "1" },
        new StageInfoData { Id = "Stage2", Number = "2" },
        new StageInfoData { Id = "Stage3", Number = "3" },
    };
    public StageInfoData Survival = new StageInfoData { Id = "Survival", Number = "S", MinRank = 5 };

    // Resources paths of the hangar's three ships, in HShipStatus order.
    public string[] Ships = { "Ships/Ship1", "Ships/Ship2", "Ships/Ship3" };

    // Achievement id by the rank that reaches it.
    public Dictionary<int, string> RankAchievements = new Dictionary<int, string> {
        { 4, "SW_Rank_4" },
        { 10, "SW_Rank_10" },
        { 15, "SW_Rank_15" },
    };

    public List<TutorInfo> Tutorials = new List<TutorInfo> {
        new TutorInfo { Id = "MainMenuSlideStage" },
        new TutorInfo { Id = "ForceTouch" },
        new TutorInfo { Id = "MiniMission" },
    };

    public List<DialogReplica> Replicas = new List<DialogReplica> {
        new DialogReplica { Id = "Intro1", Text = "dlg_intro1" },
        new DialogReplica { Id = "Intro2", Text = "dlg_intro2" },
        new DialogReplica { Id = "Boss1", Text = "dlg_boss1" },
    };

    // The ship mods and cores that boxes hold, in ModsType and CoreType order, and the
    // marks the final statistics put over a mission (prefabs under Resources).
    public Modificator[] ModList = {
        new Modificator { Type = ModsType.DoubleGun },
        new Modificator { Type = ModsType.Shield },
        new Modificator { Type = ModsType.Magnet },
    };
    public CoreLoot[] CoreList = {
        new CoreLoot { Type = CoreType.Green },
        new CoreLoot { Type = CoreType.Yellow },
        new CoreLoot { Type = CoreType.Red },
    };
    public GameObject CompletePref {
        get { return Resources.Load("UI/MissionComplete") as GameObject; }
    }
    public GameObject NoMissionPref {
        get { return Resources.Load("UI/NoMission") as GameObject; }
    }

    public StageInfoData GetStageById(string id) {
        return Stages.Find(s => s.Id == id);
    }
}
