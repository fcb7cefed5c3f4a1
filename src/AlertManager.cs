/*
 * Keeps the event state on disk and answers questions about it. Event ids map to keys, and keys
 * map to localization entries for the name and description. SaveAlert and LoadAlert write and read
 * one file under the persistent data path through SerializeAlert. isSendPrize checks whether the
 * score reaches the cost of the stair after the last claimed one, and getNowSecondRelative
 * supplies the clock that end-time checks use.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

public class AlertManager : MonoBehaviour {

    /// <summary>
    /// Appended directly to the persistent data path, hence the leading slash.
    /// </summary>
    private const string FILE_NAME_ALERT_CONTROLLER = "/acf545.dat";

    public const string ALERT_1 = "alert1";
    public const string ALERT_2 = "alert2";

    private static Dictionary<int, string> alerts_ids = new Dictionary<int, string>(){
        {1, ALERT_1},
        {2, ALERT_2}
    };

    private static Dictionary<string, string> alerts_names = new Dictionary<string, string>(){
        {ALERT_1, "ant_bear"},
        {ALERT_2, "captain"}
    };

    private static Dictionary<string, string> alerts_descs = new Dictionary<string, string>(){
        {ALERT_1, "brif_protect_convoy"},
        {ALERT_2, "AU_SU_ERR_USERNAME_NOTTRUE_TEXT"}
    };

    

    /// <summary>
    /// Unknown ids give an empty key, which neither the name nor the description map contains, so
    /// those lookups return empty too.
    /// </summary>
    private static string getNameById(int id) {
        if (alerts_ids.ContainsKey(id)) {
            return alerts_ids[id];
        }
        return string.Empty;
    }

    public static string getAlertName(int alert_id) {

        string alert_name_string = getNameById(alert_id);
        if (alerts_names.ContainsKey(alert_name_string)) {
            return LangZone.LangManager.getSRText(alerts_names[alert_name_string]);
        }
        return string.Empty;
    }

    public static string getAlertDescription(int alert_id) {
        string alert_name_string = getNameById(alert_id);
        if (alerts_descs.ContainsKey(alert_name_string)) {
            return LangZone.LangManager.getSRText(alerts_descs[alert_name_string]);
        }
        return string.Empty;
    }

    // сохранение
    public static void SaveAlert() {
        SerializeAlert alert_al = new SerializeAlert();
        
        alert_al.getFromStatic();

        // File.Create truncates any existing file, so each save replaces the whole state.
        using (BinaryWriter file = new BinaryWriter(File.Create(Application.persistentDataPath + FILE_NAME_ALERT_CONTROLLER))) {
            alert_al.writeTo(file);
        }
    }

    // deserialize
    public static bool LoadAlert() {
        SerializeAlert alert_al = new SerializeAlert();
        if (File.Exists(Application.persistentDataPath + FILE_NAME_ALERT_CONTROLLER))
        {
            // A read that fails partway returns false before setToStatic, so the statics keep
            // their previous values.
            try {
                using (BinaryReader file = new BinaryReader(File.Open(Application.persistentDataPath + FILE_NAME_ALERT_CONTROLLER, FileMode.Open))) {
                    alert_al.readFrom(file);
                }
            } catch (Exception) {
                return false;
            }

            alert_al.setToStatic();
            return true;
        }
        return false;
    }

    public static bool isSendPrize(out int prize_id, out int count) {
        prize_id = -1;
        count = -1;

        // No stairs means nothing to grant.
        if (Alert.stairs.Count <= 0) {
            return false;    
        }
        int next_index_stair = Alert.prev_index_stair + 1;

        // All stairs are claimed; e.g. with 3 stairs and prev_index_stair 2, next is 3, past the
        // last key 2.
        if (next_index_stair >= Alert.stairs.Count) {
            return false;
        }

        int scores = getScores();

        // A prize is due once the score reaches the cost; a cost of 100 with a score of 100
        // qualifies.
        if (scores >= Alert.stairs[next_index_stair].cost_scores) {
            prize_id = Alert.stairs[next_index_stair].id;
            count = Alert.stairs[next_index_stair].count;
            Debug.Log("SP---------ZZXXZ");
            return true;
        }

        return false;
    }

    /// <summary>
    /// Same test as the out overload, without reporting which prize.
    /// </summary>
    public static bool isSendPrize() {
        if (Alert.stairs.Count <= 0) {
            return false;    
        }
        int next_index_stair = Alert.prev_index_stair + 1;

        if (next_index_stair >= Alert.stairs.Count) {
            return false;
        }

        int scores = getScores();

        if (scores >= Alert.stairs[next_index_stair].cost_scores) {
            Debug.Log("SP---------ZZXXZ");
            return true;
        }

        return false;
    }


    public static double getNowSecondRelative()
    {
        DateTime setDate = new DateTime(2015, 5, 5);
        DateTime nowDate = DateTime.Now;
        // Local-time ticks since a fixed reference moment, turned into seconds; only differences
        // between two calls are used, so the reference only has to stay constant.
        long differencebdwDate = nowDate.Ticks - setDate.Ticks;
        TimeSpan span = new TimeSpan(differencebdwDate);

        return span.TotalSeconds;
    }

    public static void reloadAlert() {

        
        Alert.prev_index_stair = -1;
        // An empty dictionary, not null, so isSendPrize can read Count after a reload.
        Alert.stairs = new Dictionary<int, Prize>();
        Alert.name = string.Empty;
        Alert.description = string.Empty;
        Alert.time_end = -1;
        Alert.now_relative_seconds = -1;
        Alert.id = -1;
        Alert.scores = 0;
		Alert.is_first_upd = true;
		Alert.prize_count = 0;
        SaveAlert();

        // Reads back what was just saved, so the statics match the file.
        LoadAlert();
    }

	public static bool is_first_upd() {
		return Alert.is_first_upd;
	}

	public static void setFirstUpd(bool val) {
		Alert.is_first_upd = val;
	}

    public static int getScores() {
        return Alert.scores;
    }

    public static void setScores(int int_val) {
        Alert.scores = int_val;
    }

    public static int getCurAlert() {
        return Alert.id;
    }

    public static int getPrizeCount() {
        return Alert.prize_count;
    }
}
