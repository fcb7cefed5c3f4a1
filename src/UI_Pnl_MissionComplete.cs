using UnityEngine;

/// <summary>
/// The HUD's mission complete panel.
/// </summary>
public class UI_Pnl_MissionComplete : MonoBehaviour {
}
