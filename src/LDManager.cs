/*
 * Keeps LD's daily board in a JSON file under persistentDataPath. LoadLD and SaveLD copy every LD
 * field from and to a SerializeLD; the other methods edit LD's players, score, user position and
 * history in memory, which reach the file only on a later SaveLD.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

public class LDManager
{
    private const string NAME_FILE = "ldld.dat";
    /// <summary>
    /// IncludeFields is needed because SerializeLD and LdData.Player hold public fields, which
    /// System.Text.Json skips by default.
    /// </summary>
    private static readonly JsonSerializerOptions json_options = new JsonSerializerOptions { IncludeFields = true };

    /// <summary>
    /// Runs once before first use, so LD holds the saved board without a load call.
    /// </summary>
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
        File.WriteAllText(filePath, JsonSerializer.Serialize(getLDToJson(), json_options));
    }

    // reads the board back from its file, an empty board when there is none
    public static void LoadLD()
    {
        // A missing file gives SerializeLD's defaults: no players, score 0, position -1 and empty
        // history.
        SerializeLD s = File.Exists(filePath) ? JsonSerializer.Deserialize<SerializeLD>(File.ReadAllText(filePath), json_options) : new SerializeLD();
        LD.players = s.players;
        LD.scores = s.scores;
        LD.cur_pos_in_dic = s.cur_pos_in_dic;
        LD.cash_scores_time = s.cash_scores_time;
        LD.ld_date = s.ld_date;
        LD.history = s.history;
        LD.history_rank = s.history_rank;
    }

    public static SerializeLD getLDToJson()
    {
        SerializeLD s = new SerializeLD();
        s.players = LD.players;
        s.scores = LD.scores;
        s.cur_pos_in_dic = LD.cur_pos_in_dic;
        s.cash_scores_time = LD.cash_scores_time;
        s.ld_date = LD.ld_date;
        s.history = LD.history;
        s.history_rank = LD.history_rank;
        return s;
    }

    public static void delFromHistory(string ddate)
    {
        LD.history.Remove(ddate);
        LD.history_rank.Remove(ddate);
    }

    // true when the board of the day ddate is not the one kept; is_set makes it the one kept
    public static bool isNotLDTodayDate(string ddate, bool is_set)
    {
        // ddate must not be null. With ld_date "d1", ddate "d2" and is_set true it returns true
        // and stores "d2", so a repeat returns false.
        bool is_not = !ddate.Equals(LD.ld_date);
        if (is_not && is_set)
        {
            LD.ld_date = ddate;
        }
        return is_not;
    }

    public static void addPlayers(Dictionary<int, LdData.Player> players)
    {
        LD.players = players;
    }

    public static void setScores(int scores)
    {
        LD.scores = scores;
    }

    public static void saveScoresFromDicToMe()
    {
        // With position -1 or a key off the board, LD.scores is unchanged.
        if (LD.players.ContainsKey(LD.cur_pos_in_dic))
        {
            LD.scores = Convert.ToInt32(LD.players[LD.cur_pos_in_dic].getScore());
        }
    }

    public static void saveYouScoreToDicPlayers()
    {
        LdData.Player me;
        // A missing user is added under a key equal to the count, e.g. ten players on keys 0 to 9
        // give key 10.
        if (!LD.players.TryGetValue(LD.cur_pos_in_dic, out me))
        {
            me = new LdData.Player();
            me.setUname(LoginMailManager.uname);
            LD.cur_pos_in_dic = LD.players.Count;
            LD.players[LD.cur_pos_in_dic] = me;
        }
        me.setScore(LD.scores.ToString());
    }

    public static void addHistoryRank(string ddate)
    {
        // One-based place: position 0 is rank 1, and -1 gives 0.
        LD.history_rank[ddate] = LD.cur_pos_in_dic + 1;
    }

    public static void addHistoryHistory(string ddate)
    {
        if (!LD.history.Contains(ddate))
        {
            LD.history.Add(ddate);
        }
    }

    // places the players by score without the server; the user's position follows
    public static void doOfflineRating()
    {
        LdData.Player me = LD.players.ContainsKey(LD.cur_pos_in_dic) ? LD.players[LD.cur_pos_in_dic] : null;
        // Scores must parse as integers; ties keep key order, as OrderByDescending is stable.
        List<LdData.Player> sorted = getPlayers().OrderByDescending(p => Convert.ToInt32(p.getScore())).ToList();
        // The user's entry is found by reference after the sort: key 0 scoring "50" and the user
        // on key 1 scoring "80" become key 0 rating "1" (the user) and key 1 rating "2".
        LD.players = new Dictionary<int, LdData.Player>();
        for (int i = 0; i < sorted.Count; i++)
        {
            sorted[i].setRating((i + 1).ToString());
            LD.players[i] = sorted[i];
            if (sorted[i] == me)
            {
                LD.cur_pos_in_dic = i;
            }
        }
    }

    public static void showPlayersConsole()
    {
        foreach (KeyValuePair<int, LdData.Player> pair in LD.players)
        {
            Debug.Log("\n LD " + pair.Key + ": " + pair.Value.getUname() + " - " + pair.Value.getScore() + " - " + pair.Value.getRating() + " - " + pair.Value.getRang());
        }
    }

    public static List<LdData.Player> getPlayers()
    {
        return LD.players.OrderBy(p => p.Key).Select(p => p.Value).ToList();
    }
}
