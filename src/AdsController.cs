using UnityEngine;

/// <summary>
/// Keeps what the ads after a stage are decided on: how many final checks were seen and how
/// many stages were won in a row; kept across starts.
/// </summary>
public static class AdsController
{
    public static int FinalChecks
    {
        get { return PlayerPrefs.GetInt("AdsFinalChecks", 0); }
    }
    public static int WinsInRow
    {
        get { return PlayerPrefs.GetInt("AdsWinsInRow", 0); }
    }

    // A final check was shown and nothing was done in it yet.
    public static void finalCheckNoneAction(bool win)
    {
        PlayerPrefs.SetInt("AdsFinalChecks", FinalChecks + 1);
        PlayerPrefs.SetInt("AdsWinsInRow", win ? WinsInRow + 1 : 0);
    }
}
