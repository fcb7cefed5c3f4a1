using System.Collections.Generic;

public class LDController
{
    public delegate void loadLDFromServer();
    public static event loadLDFromServer onLoadLDFromServer;

    public delegate void delegGetPrizeFromServer(string ddate, int rank, bool is_only_top10);
    public static event delegGetPrizeFromServer onGetPrizeFromServer;

    public delegate void addPrizeLDToPlayer(int prize_id, int count, int rank, List<LdData.Player> players, string ddate);
    public static event addPrizeLDToPlayer onAddPrizeLDToPlayer;

    // 1 while the prize of a day is asked, -1 once the answer is in
    public static int is_prize_loading = -1;
    // 1 while the board loads, 0 once loaded, -1 when the load failed
    public static int is_ld_loading = -1;

    public static string time_end = string.Empty;
    public static Dictionary<int, PrizeLD> prizes = new Dictionary<int, PrizeLD>();
    public static Dictionary<int, Trophy> trophies = new Dictionary<int, Trophy>();

    public static void loadLD()
    {
        is_ld_loading = 1;
        if (onLoadLDFromServer != null)
        {
            onLoadLDFromServer();
        }
    }

    public static void getPrizeFromServer(string ddate, int rank, bool is_only_top10)
    {
        is_prize_loading = 1;
        if (onGetPrizeFromServer != null)
        {
            onGetPrizeFromServer(ddate, rank, is_only_top10);
        }
    }

    public static void successAns(string time_end, Dictionary<int, PrizeLD> for_prezents, Dictionary<int, Trophy> for_trophy)
    {
        LDController.time_end = time_end;
        prizes = for_prezents;
        trophies = for_trophy;
        is_ld_loading = 0;
    }

    public static void failedAns()
    {
        is_ld_loading = -1;
    }

    // the prize of a day (0 when none) with the user's place and the players around it
    public static void addPrizes(int prize_id, int count, int rank, List<LdData.Player> players, string ddate)
    {
        if (onAddPrizeLDToPlayer != null)
        {
            onAddPrizeLDToPlayer(prize_id, count, rank, players, ddate);
        }
    }
}
