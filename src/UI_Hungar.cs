using UnityEngine;

/// <summary>
/// The hangar scene's window.
/// </summary>
public class UI_Hungar : MonoBehaviour {
    // Set before the hangar loads: the object the hangar opens with.
    public static GameObject ActiveObj;

    void Start() {
        if (ActiveObj) {
            ActiveObj.SetActive(true);
        }
        ActiveObj = null;
    }

    // The open hangar, while the HUD waits hidden.
    public static UI_Hungar Instance;

    void OnEnable() {
        Instance = this;
    }
}
