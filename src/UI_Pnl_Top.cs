using UnityEngine;

/// <summary>
/// A variant of the main menu's top bar (coins, crystals, energy).
/// </summary>
public class UI_Pnl_Top : MonoBehaviour {
}
