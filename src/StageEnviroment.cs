using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The running stage's state.
/// </summary>
public static class StageEnviroment {
    public static StageInfoData Current;

    /// <summary>
    /// A fresh stage: the one chosen in the menu, or else the database's stage of the loaded level.
    /// </summary>
    public static void Reset() {
        Current = GameEnvironment.MenuActiveStage;
        if (Current == null) {
            Current = GameEnvironment.DataBase.GetStageById(Application.loadedLevelName);
        }
        Scores = Coins = Crystals = Energy = DestroyEnemy = 0;
        Time = 0;
        Win = Lose = false;
        Specials = new List<SpecialLoot>();
    }

    // What the running stage gained, for its final statistics.
    public static int Scores;
    public static int Coins;
    public static int Crystals;
    public static int Energy;
    public static int DestroyEnemy;
    public static float Time;
    public static bool Win;
    public static bool Lose;
    // The boxes picked up.
    public static List<SpecialLoot> Specials = new List<SpecialLoot>();

    public static void MissionCountersLog() {
        Debug.Log("Stage " + (Current == null ? "-" : Current.Id) + ": scores " + Scores + ", coins " + Coins + ", crystals " + Crystals
            + ", energy " + Energy + ", kills " + DestroyEnemy + ", time " + (int)Time + ", win " + Win + ", lose " + Lose + ", boxes " + Specials.Count);
    }
}
