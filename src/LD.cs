using System;
using System.Collections.Generic;

// the daily board's state; LDManager keeps it in a file
public class LD
{
    public static Dictionary<int, LdData.Player> players = new Dictionary<int, LdData.Player>();
    // the user's own score and position in players (-1: not on the board)
    public static int scores = 0;
    public static int cur_pos_in_dic = -1;
    // when the board's scores were first kept
    public static DateTime cash_scores_time = DateTime.MinValue;
    // the day of the board
    public static string ld_date = string.Empty;
    // the days played whose prize is still to ask, and the user's place on each
    public static List<string> history = new List<string>();
    public static Dictionary<string, int> history_rank = new Dictionary<string, int>();
}
