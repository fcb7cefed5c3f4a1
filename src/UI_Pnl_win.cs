using UnityEngine;

/// <summary>
/// The stage win panel; Instance is set while it is open.
/// </summary>
public class UI_Pnl_win : MonoBehaviour {
    public static UI_Pnl_win Instance;

    void OnEnable() {
        Instance = this;
    }
    void OnDisable() {
        if (Instance == this) Instance = null;
    }
}
