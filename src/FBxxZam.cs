using UnityEngine;

/// <summary>
/// The game's integer settings by key, kept in PlayerPrefs with the rest of the game's settings;
/// a setting never written reads 0.
/// </summary>
public class FBxxZam {

    public static int getI(string key) {
        return PlayerPrefs.GetInt(key, 0);
    }
}
