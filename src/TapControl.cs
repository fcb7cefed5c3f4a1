using UnityEngine;

/// <summary>
/// Touch control of the ship; isStoped holds it while the stop button is down.
/// </summary>
public class TapControl : MonoBehaviour {
    public static TapControl Instance;
    public static bool isStoped;
    // The touch pointer's animation, shown while the control is on.
    public Animator TouchAnim;

    void OnEnable() {
        Instance = this;
    }
}
