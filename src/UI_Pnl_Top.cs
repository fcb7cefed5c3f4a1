using UnityEngine;

/// <summary>
/// A variant of the main menu's top bar (coins, crystals, energy).
/// </summary>
public class UI_Pnl_Top : MonoBehaviour {

    // The energy counter flashes red on every top bar when energy is lacking.
    public UITopSplash EnergySplash;

    public static void EnergyRedShow() {
        foreach (UI_Pnl_Top top in FindObjectsOfType<UI_Pnl_Top>()) {
            if (top.EnergySplash) top.EnergySplash.RedShow();
        }
    }
}
