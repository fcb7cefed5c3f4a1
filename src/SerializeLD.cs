/*
 * Carries LD's fields in the form LDManager writes as JSON; its defaults match LD's, so a board
 * without a file starts empty.
 */
using System;
using System.Collections.Generic;

// the save form of LD
public class SerializeLD
{
    public Dictionary<int, LdData.Player> players = new Dictionary<int, LdData.Player>();
    public int scores = 0;
    public int cur_pos_in_dic = -1;
    public DateTime cash_scores_time = DateTime.MinValue;
    public string ld_date = string.Empty;
    public List<string> history = new List<string>();
    public Dictionary<string, int> history_rank = new Dictionary<string, int>();
}
