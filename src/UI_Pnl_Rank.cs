using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the player's rank.
/// </summary>
public class UI_Pnl_Rank : MonoBehaviour {
    public Text Rank;

    public void UpdateData() {
        Rank.text = GameEnvironment.Rank.ToString();
    }
}
