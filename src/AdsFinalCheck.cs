using System;
using UnityEngine;

/// <summary>
/// Decides which ad, if any, follows the final statistics: the rate-us panel once after a run of
/// wins, a video every AdsEvery checks, else the sale banner while a sale runs after a loss.
/// </summary>
public static class AdsFinalCheck
{
    public static event Action onHHBanerToShow;
    public static event Action onRateUsToShow;
    public static event Action onAdsToShow;

    public static int RateAfterWins = 3;
    public static int AdsEvery = 3;

    public static void ShowAds()
    {
        if (AdsController.WinsInRow >= RateAfterWins && PlayerPrefs.GetInt("RateUsShown", 0) == 0)
        {
            PlayerPrefs.SetInt("RateUsShown", 1);
            if (onRateUsToShow != null) onRateUsToShow();
        }
        else if (AdsController.FinalChecks % AdsEvery == 0)
        {
            if (onAdsToShow != null) onAdsToShow();
        }
        else if (AdsController.WinsInRow == 0 && GameEnvironment.SaleTimer > DateTime.Now.Ticks)
        {
            if (onHHBanerToShow != null) onHHBanerToShow();
        }
    }
}
