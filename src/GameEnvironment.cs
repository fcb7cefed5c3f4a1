using UnityEngine;

/// <summary>
/// The game's persistent state: Save keeps it in PlayerPrefs, and it is read back when the game
/// starts.
/// </summary>
public static class GameEnvironment {

    public static int Scores;
    public static int Rank;
    public static int Coins;

    static GameEnvironment() {
        Load();
    }

    private static void Load() {
        Scores = PlayerPrefs.GetInt("Scores", 0);
        Rank = PlayerPrefs.GetInt("Rank", 0);
        Coins = PlayerPrefs.GetInt("Coins", 0);
    }

    public static void Save() {
        PlayerPrefs.SetInt("Scores", Scores);
        PlayerPrefs.SetInt("Rank", Rank);
        PlayerPrefs.SetInt("Coins", Coins);
    }
}
