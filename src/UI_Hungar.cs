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
        // Opened from the final statistics: the persistent menu brings them back once the
        // hangar is gone.
        if (UI_Wnd_FinalStat.Instance) {
            MainGUI.Instance.StartCoroutine(UI_Wnd_FinalStat.Instance.WaitHungar());
        }
    }

    // The open hangar, while the HUD waits hidden.
    public static UI_Hungar Instance;

    void OnEnable() {
        Instance = this;
    }
}
