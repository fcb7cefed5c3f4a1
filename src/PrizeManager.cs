/*
 * Maps prize ids to keys, and keys to localization entries for names and descriptions, with the
 * same lookup pattern as AlertManager. getStairsByIds fills each prize's name from its id and
 * returns the same dictionary it was given.
 */
using UnityEngine;
using System.Collections.Generic;
using LangZone;

public class PrizeManager : MonoBehaviour {

    public const string PRIZE_1 = "prize1";
    public const string PRIZE_2 = "prize2";

    private static Dictionary<int, string> prizes_ids = new Dictionary<int, string>(){
        {1, PRIZE_1},
        {2, PRIZE_2}
    };

    private static Dictionary<string, string> prizes_names = new Dictionary<string, string>(){
        {PRIZE_1, "ant_bear"},
        {PRIZE_2, "captain"}
    };

    private static Dictionary<string, string> prizes_descs = new Dictionary<string, string>(){
        {PRIZE_1, "brif_protect_convoy"},
        {PRIZE_2, "AU_SU_ERR_USERNAME_NOTTRUE_TEXT"}
    };

    

    protected static string getNameById(int id) {
        if (prizes_ids.ContainsKey(id)) {
            return prizes_ids[id];
        }
        // Unknown ids give an empty key, which neither map contains, so both lookups return empty.
        return string.Empty;
    }



    public static string getPrizeName(int prize_id) {

        string prize_name_string = getNameById(prize_id);
        if (prizes_names.ContainsKey(prize_name_string)) {
            return LangZone.LangManager.getSRText(prizes_names[prize_name_string]);
        }
        return string.Empty;
    }

    public static string getPrizeDescription(int prize_id) {
        string prize_name_string = getNameById(prize_id);
        if (prizes_descs.ContainsKey(prize_name_string)) {
            return LangZone.LangManager.getSRText(prizes_descs[prize_name_string]);
        }
        return string.Empty;
    }

    /// <summary>
    /// Names are written into the passed Prize objects in place, so the caller's dictionary changes
    /// too; a prize with an unknown id gets an empty name.
    /// </summary>
    public static Dictionary<int, Prize> getStairsByIds(Dictionary<int, Prize> for_prezents) {
        foreach(KeyValuePair<int, Prize> entry in for_prezents) {

            entry.Value.name = getPrizeName(entry.Value.id);
        }

        return for_prezents;
    }
}
