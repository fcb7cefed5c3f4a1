using UnityEngine;

/// <summary>
/// The game's persistent state: Save keeps it in PlayerPrefs, and it is read back when the game
/// starts.
/// </summary>
public static class GameEnvironment {

    public static int Scores;
    public static int Rank;
    public static int Coins;

    // End of the running sale as DateTime ticks, 0 when none; MainGUI keeps it in "SaleTimer".
    public static long SaleTimer;
    public static HangarShipStatus[] HShipStatus = new HangarShipStatus[3];
    public static bool UnlockStages;
    // Seconds played in this run and over all runs.
    public static float InGameTime;
    public static float GameTime;
    public static StageInfoData MenuActiveStage;
    public static DataBase DataBase;

    static GameEnvironment() {
        Load();
    }

    /// <summary>
    /// The equipped ship's prefab.
    /// </summary>
    public static GameObject CurrentShip {
        get {
            int i = System.Array.IndexOf(HShipStatus, HangarShipStatus.Equiped);
            return Resources.Load(DataBase.Ships[i < 0 ? 0 : i]) as GameObject;
        }
    }

    public static void Load() {
        Scores = PlayerPrefs.GetInt("Scores", 0);
        Rank = PlayerPrefs.GetInt("Rank", 0);
        Coins = PlayerPrefs.GetInt("Coins", 0);
        long.TryParse(PlayerPrefs.GetString("SaleTimer", "0"), out SaleTimer);
        for (int i = 0; i < HShipStatus.Length; i++) {
            HShipStatus[i] = (HangarShipStatus)PlayerPrefs.GetInt("HShip" + i, (int)(i == 0 ? HangarShipStatus.Equiped : HangarShipStatus.NonActive));
        }
        UnlockStages = PlayerPrefs.GetInt("UnlockStages", 0) == 1;
        InGameTime = 0;
        GameTime = PlayerPrefs.GetFloat("GameTime", 0);
        MenuActiveStage = null;
        DataBase = new DataBase();
    }

    public static void Save() {
        PlayerPrefs.SetInt("Scores", Scores);
        PlayerPrefs.SetInt("Rank", Rank);
        PlayerPrefs.SetInt("Coins", Coins);
        for (int i = 0; i < HShipStatus.Length; i++) {
            PlayerPrefs.SetInt("HShip" + i, (int)HShipStatus[i]);
        }
        PlayerPrefs.SetInt("UnlockStages", UnlockStages ? 1 : 0);
        PlayerPrefs.SetFloat("GameTime", GameTime);
    }

    /// <summary>
    /// Whether a mod the player has not seen yet was received.
    /// </summary>
    public static bool HasNewMods() {
        return PlayerPrefs.GetInt("NewMods", 0) > 0;
    }

    /// <summary>
    /// Reports the rank achievements reached; only a signed-in player has achievements.
    /// </summary>
    public static void CheckGlobalAchivement() {
        if (!Social.localUser.authenticated) return;
        foreach (int rank in DataBase.RankAchievements.Keys) {
            if (Rank >= rank) {
                Social.ReportProgress(DataBase.RankAchievements[rank], 100, null);
            }
        }
    }
}
