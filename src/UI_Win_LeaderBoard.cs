using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The daily leaderboard window's texts and the handler that grants the board's prize.
/// </summary>
public class UI_Win_LeaderBoard : MonoBehaviour {
    public static string BoardText;
    public static string WinText;

    /// <summary>
    /// A prize id of 0 means the day brought no prize; otherwise count coins go to the player
    /// with a mail telling of the place.
    /// </summary>
    public static void onAddPrizeLDToPlayer(int prize_id, int count, int rank, List<LdData.Player> players, string ddate) {
        if (prize_id == 0) return;
        GameEnvironment.Coins += count;
        GameEnvironment.Save();
        UI_MailBox.AddMail(WinText + " " + ddate + ": " + BoardText + " #" + rank + ", " + PrizeManager.getPrizeName(prize_id) + " +" + count);
        if (MainGUI.Instance) MainGUI.Instance.UpdateData();
    }
}
