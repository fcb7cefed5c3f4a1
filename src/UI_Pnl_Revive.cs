using UnityEngine;

/// <summary>
/// The revive offer of the HUD; the stage's end waits while it is open.
/// </summary>
public class UI_Pnl_Revive : MonoBehaviour {
    void OnEnable() {
        CameraSlider.isRevive = true;
    }
    void OnDisable() {
        CameraSlider.isRevive = false;
    }
}
