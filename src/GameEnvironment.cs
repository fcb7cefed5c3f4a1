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
    public static ShipControlType ControlType;

    static GameEnvironment() {
        Load();
    }

    /// <summary>
    /// The equipped ship's prefab.
    /// </summary>
    public static GameObject CurrentShip {
        get {
            return Resources.Load(DataBase.Ships[System.Array.IndexOf(HShipStatus, HangarShipStatus.Equiped)]) as GameObject;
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
        ControlType = (ShipControlType)PlayerPrefs.GetInt("ControlType", (int)ShipControlType.Non);
        DataBase = new DataBase();
        foreach (TutorInfo T in DataBase.Tutorials) {
            T.Done = PlayerPrefs.GetInt("Tutor" + T.Id, 0);
        }
        foreach (DialogReplica R in DataBase.Replicas) {
            R.Show = PlayerPrefs.GetInt("Replica" + R.Id, 1) == 1;
        }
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
        PlayerPrefs.SetInt("ControlType", (int)ControlType);
        foreach (TutorInfo T in DataBase.Tutorials) {
            PlayerPrefs.SetInt("Tutor" + T.Id, T.Done);
        }
        foreach (DialogReplica R in DataBase.Replicas) {
            PlayerPrefs.SetInt("Replica" + R.Id, R.Show ? 1 : 0);
        }
    }

    public static DialogReplica GetDialogReplica(string id) {
        return DataBase.Replicas.Find(R => R.Id == id);
    }

    /// <summary>
    /// Whether the device has force touch.
    /// </summary>
    public static bool DefaultForceTouch() {
        return Input.touchPressureSupported;
    }

    /// <summary>
    /// Whether a mod the player has not seen yet was received.
    /// </summary>
    public static bool HasNewMods() {
        return LoadInt("NewMods") > 0;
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

    // The state the final statistics change, kept in PlayerPrefs as it changes.
    // Missions completed to rise one rank.
    public static int PointOnRank = 5;

    public static int Energy {
        get { return LoadInt("Energy", 30); }
        set { SaveInt("Energy", value); }
    }
    public static int Crystals {
        get { return LoadInt("Crystals"); }
        set { SaveInt("Crystals", value); }
    }
    public static int KillCount {
        get { return LoadInt("KillCount"); }
        set { SaveInt("KillCount", value); }
    }
    // Missions completed over all stages; the rank follows them.
    public static int Stars {
        get { return LoadInt("Stars"); }
        set { SaveInt("Stars", value); }
    }

    public static int LoadInt(string key, int def = 0) {
        return PlayerPrefs.GetInt(key, def);
    }
    public static void SaveInt(string key, int value) {
        PlayerPrefs.SetInt(key, value);
    }

    /// <summary>
    /// Missions completed since the rank was reached.
    /// </summary>
    public static int CalcRankProgress(int rank) {
        return Mathf.Max(0, Stars - rank * PointOnRank);
    }

    /// <summary>
    /// Reports the won stage's achievement; only a signed-in player has achievements.
    /// </summary>
    public static void CheckStageAchivement() {
        if (!Social.localUser.authenticated || !StageEnviroment.Win) return;
        Social.ReportProgress("SW_Stage_" + StageEnviroment.Current.Id, 100, null);
    }

    public static string GetTextValue(string key) {
        return LangZone.LangManager.getSRText(key);
    }

    /// <summary>
    /// A reward effect under parent, or null when there is none.
    /// </summary>
    public static GameObject Instantiate_IAP_FX(GameObject prefab, Transform parent) {
        if (!prefab) return null;
        GameObject go = Object.Instantiate(prefab);
        go.transform.SetParent(parent, false);
        return go;
    }
}
