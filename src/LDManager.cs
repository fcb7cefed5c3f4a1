using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

public class LDManager
{
    private const string NAME_FILE = "ldld.dat";
    private static readonly JsonSerializerOptions json_options = new JsonSerializerOptions { IncludeFields = true };

    static LDManager()
    {
        LoadLD();
    }

    private static string filePath
    {
        get { return Path.Combine(Application.persistentDataPath, NAME_FILE); }
    }

    public static void SaveLD()
    {
        File.WriteAllText(filePath, JsonSerializer.Serialize(getLDLDToJson(), json_options));
    }

    // reads the board back from its file, an empty board when there is none
    public static void LoadLD()
    {
        SerializeLD s = File.Exists(filePath) ? JsonSerializer.Deserialize<SerializeLD>(File.ReadAllText(filePath), json_options) : new SerializeLD();
        LDLD.players = s.players;
        LDLD.scores = s.scores;
        LDLD.cur_pos_in_dic = s.cur_pos_in_dic;
        LDLD.cash_scores_time = s.cash_scores_time;
        LDLD.ld_date = s.ld_date;
        LDLD.history = s.history;
        LDLD.history_rank = s.history_rank;
    }

    public static SerializeLD getLDLDToJson()
    {
        SerializeLD s = new SerializeLD();
        s.players = LDLD.players;
        s.scores = LDLD.scores;
        s.cur_pos_in_dic = LDLD.cur_pos_in_dic;
        s.cash_scores_time = LDLD.cash_scores_time;
        s.ld_date = LDLD.ld_date;
        s.history = LDLD.history;
        s.history_rank = LDLD.history_rank;
        return s;
    }

    public static void delFromHistory(string ddate)
    {
        LDLD.history.Remove(ddate);
        LDLD.history_rank.Remove(ddate);
    }

    // true when the board of the day ddate is not the one kept; is_set makes it the one kept
    public static bool isNotLDLDTodayDate(string ddate, bool is_set)
    {
        bool is_not = !ddate.Equals(LDLD.ld_date);
        if (is_not && is_set)
        {
            LDLD.ld_date = ddate;
        }
        return is_not;
    }

    public static void addPlayers(Dictionary<int, LdData.Player> players)
    {
        LDLD.players = players;
    }

    public static void setScores(int scores)
    {
        LDLD.scores = scores;
    }

    public static void saveScoresFromDicToMe()
    {
        if (LDLD.players.ContainsKey(LDLD.cur_pos_in_dic))
        {
            LDLD.scores = Convert.ToInt32(LDLD.players[LDLD.cur_pos_in_dic].getScore());
        }
    }

    public static void saveYouScoreToDicPlayers()
    {
        LdData.Player me;
        if (!LDLD.players.TryGetValue(LDLD.cur_pos_in_dic, out me))
        {
            me = new LdData.Player();
            me.setUname(LoginMailManager.uname);
            LDLD.cur_pos_in_dic = LDLD.players.Count;
            LDLD.players[LDLD.cur_pos_in_dic] = me;
        }
        me.setScore(LDLD.scores.ToString());
    }

    public static void addHistoryRank(string ddate)
    {
        LDLD.history_rank[ddate] = LDLD.cur_pos_in_dic + 1;
    }

    public static void addHistoryHistory(string ddate)
    {
        if (!LDLD.history.Contains(ddate))
        {
            LDLD.history.Add(ddate);
        }
    }

    // places the players by score without the server; the user's position follows
    public static void doOfflineRating()
    {
        LdData.Player me = LDLD.players.ContainsKey(LDLD.cur_pos_in_dic) ? LDLD.players[LDLD.cur_pos_in_dic] : null;
        List<LdData.Player> sorted = getPlayers().OrderByDescending(p => Convert.ToInt32(p.getScore())).ToList();
        LDLD.players = new Dictionary<int, LdData.Player>();
        for (int i = 0; i < sorted.Count; i++)
        {
            sorted[i].setRating((i + 1).ToString());
            LDLD.players[i] = sorted[i];
            if (sorted[i] == me)
            {
                LDLD.cur_pos_in_dic = i;
            }
        }
    }

    public static void showPlayersConsole()
    {
        foreach (KeyValuePair<int, LdData.Player> pair in LDLD.players)
        {
            Debug.Log("\n LD " + pair.Key + ": " + pair.Value.getUname() + " - " + pair.Value.getScore() + " - " + pair.Value.getRating() + " - " + pair.Value.getRang());
        }
    }

    public static List<LdData.Player> getPlayers()
    {
        return LDLD.players.OrderBy(p => p.Key).Select(p => p.Value).ToList();
    }
}
