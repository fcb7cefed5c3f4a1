using UnityEngine;

/// <summary>
/// The technical panel of the main menu, opened by activating its object.
/// </summary>
public class UI_TechPanel : MonoBehaviour {

    // The panel's switch that counts every stage as won.
    public static bool AllWin;
}
