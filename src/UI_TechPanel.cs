using UnityEngine;

/// <summary>
/// The technical panel of the main menu, opened by activating its object.
/// </summary>
public class UI_TechPanel : MonoBehaviour {
}
