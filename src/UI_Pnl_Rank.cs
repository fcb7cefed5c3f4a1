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

    // The rank and its progress as the final statistics count them up.
    public static UI_Pnl_Rank Instance;
    public Image Progress;
    public GameObject NewRank;

    void OnEnable() {
        Instance = this;
    }

    public void SetRank(int rank, int progress) {
        Rank.text = rank.ToString();
        Progress.fillAmount = (float)progress / GameEnvironment.PointOnRank;
    }

    public void SetNewRank(int rank) {
        Rank.text = rank.ToString();
        NewRank.SetActive(true);
    }
}
