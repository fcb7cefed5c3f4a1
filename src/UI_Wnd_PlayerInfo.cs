using UnityEngine;

/// <summary>
/// The player info window; Instance is set while it is open.
/// </summary>
public class UI_Wnd_PlayerInfo : MonoBehaviour {
    public static UI_Wnd_PlayerInfo Instance;

    void OnEnable() {
        Instance = this;
    }
    void OnDisable() {
        if (Instance == this) Instance = null;
    }
}
