using UnityEngine;

/// <summary>
/// The settings panel; Instance is set while it is open.
/// </summary>
public class UI_Pnl_Settings : MonoBehaviour {
    public static UI_Pnl_Settings Instance;

    void OnEnable() {
        Instance = this;
    }
    void OnDisable() {
        if (Instance == this) Instance = null;
    }
}
