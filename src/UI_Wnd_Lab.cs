using UnityEngine;

/// <summary>
/// The lab window; Instance is set while it is open.
/// </summary>
public class UI_Wnd_Lab : MonoBehaviour {
    public static UI_Wnd_Lab Instance;

    void OnEnable() {
        Instance = this;
    }
    void OnDisable() {
        if (Instance == this) Instance = null;
    }
}
