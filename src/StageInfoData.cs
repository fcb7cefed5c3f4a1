using UnityEngine;

/// <summary>
/// A stage of the database.
/// </summary>
public class StageInfoData {
    public string Id;
    public string Number;
    // The rank a player needs to open the stage.
    public int MinRank;
    // The stage's info window while it is open in the main menu.
    public UI_Wnd_StageInfo UI;
}
