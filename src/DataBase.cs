using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's data: stages, ships, achievements, tutorials and story replicas. Progress kept in
/// them (tutorials done, replicas shown) is read back from PlayerPrefs when it is built.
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
}
