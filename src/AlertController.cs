/*
 * Drives the event flow over the static Alert state. initAlert loads the saved event and raises
 * onLoadAlertFromServer when no save can be read or the saved end time has passed, so a listener
 * can fetch a new event; getAlertById fills Alert from that reply and saves it. sendScores either
 * hands the score to onSendAlertScores or, when the IS_AL_ONL flag is not 1, grants the next prize
 * locally. OnGUI draws debug buttons that call these same paths.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using LangZone;

public class AlertController : MonoBehaviour {

    /// <summary>
    /// Raised with the current event id and score when a new event should be requested.
    /// </summary>
    public delegate void loadAlertFromServer(int cur_alert, int my_scores);
    public static event loadAlertFromServer onLoadAlertFromServer;
    
    /// <summary>
    /// Raised with id, score and whether the next stair's cost is met, for the listener to report.
    /// </summary>
    public delegate void sendAlertScores(int cur_alert, int my_scores, bool is_prize_send);
    public static event sendAlertScores onSendAlertScores;

    public static bool can_i_do_play_game = true;
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    /// <summary>
    /// The null check skips raising when nobody has subscribed.
    /// </summary>
    public static void delegOnLoadAlertFromServer() {
        if (onLoadAlertFromServer != null) {
            onLoadAlertFromServer(AlertManager.getCurAlert(), AlertManager.getScores());
        }
    }

    public static void initAlert() {
        if (!AlertManager.LoadAlert())
        {
            delegOnLoadAlertFromServer();
        } else {
            if (isEndTimeBegan()) {
                delegOnLoadAlertFromServer();
            }
        }
    }

    private static bool isEndTimeBegan() {
        Debug.Log("time_end = " + Alert.time_end);
        Debug.Log("idid = " + Alert.id);
        Debug.Log("now_relative_seconds = " + Alert.now_relative_seconds);
        Debug.Log("getNowSecondRelative = " + AlertManager.getNowSecondRelative());

        // Remaining seconds are start moment plus length minus now; e.g. time_end 3600 stamped at
        // 1000, now 1600 gives 3000, so not ended, while exactly 0 counts as ended.
        double diff = (Alert.time_end + Alert.now_relative_seconds) - AlertManager.getNowSecondRelative();
        Debug.Log("diff = " + diff);
        Debug.Log("bb = " + (int)diff);
        if (diff > 0) {
            return false;
        }
        return true;
    }

    public static void getAlertById(int alert_id, string time_end, Dictionary<int, Prize> for_prezents) {
        // Language data is set up first because the name and description lookups below read
        // localized text.
        LangManager.initLang();

        Alert.id = alert_id;
        Alert.name = AlertManager.getAlertName(alert_id);
        Alert.description = AlertManager.getAlertDescription(alert_id);

        Alert.stairs = PrizeManager.getStairsByIds(for_prezents);

        Alert.time_end = System.Convert.ToDouble(time_end);
        // Stamps the arrival moment so later remaining-time checks count from here.
        Alert.now_relative_seconds = AlertManager.getNowSecondRelative();

        AlertManager.SaveAlert();
    }


    public static void sendScores() {
        int cur_alert = AlertManager.getCurAlert();
        int my_scores = AlertManager.getScores();

        Debug.Log("XXX0p=" + FBxxZam.getI("IS_AL_ONL"));

        // Only the value 1 goes through the event; any other value takes the local path.
        if (FBxxZam.getI("IS_AL_ONL") == 1) {
            if (onSendAlertScores != null) {
                onSendAlertScores(cur_alert, my_scores, AlertManager.isSendPrize());
            }
        } else {
            Debug.Log("NOU INYRTER)");

            int prize_id;
		    int count;
            // This overload fills prize_id and count only when the next stair's cost is met.
            if (AlertManager.isSendPrize(out prize_id, out count)) {
                addPrizes(prize_id, count);
                successScoresAns();
            }
        }
    }

    public static void failedAns() {
    }

    public static void failedScoresAns() {

    }

    public static void successScoresAns() {

    }

    public static void reloadAns() {
    }

    // время до конца ивента
    // time to end
    public static int getAlertTimeToEnd() {
        // The cast truncates toward zero, so 2.9 seconds left reads as 2, and negative values mean
        // the end has passed.
        double diff = (Alert.time_end + Alert.now_relative_seconds) - AlertManager.getNowSecondRelative();
        return (int)diff;
    }

    public static void addScores(int scores) {
        Alert.scores += scores;
        AlertManager.SaveAlert();
    }

    public static void addPrizes(int prize_id, int count) {
        Debug.Log("ADD PRZ: id:: " + prize_id + " ccount:: " + count);
        
        // Moves progress onto the stair just granted so the next check looks one stair further;
        // saving keeps it across restarts.
        Alert.prev_index_stair++;
        Alert.prize_count++;
        AlertManager.SaveAlert();
    }

    private void OnGUI() {
        GUILayout.Space(35); 
        if (GUILayout.Button("ReloadAlert"))
        {
            AlertManager.reloadAlert();
        }
        GUILayout.Space(35); 
        if (GUILayout.Button("InitAlert"))
        {
            initAlert();
        }
        GUILayout.Space(35);
        if (GUILayout.Button("Add50Scores"))
        {
            addScores(50);
        }
        GUILayout.Space(35);
        if (GUILayout.Button("SendScores"))
        {
            sendScores();
        }
        GUILayout.Space(35);
        if (GUILayout.Button("LoadAlert"))
        {
            AlertManager.LoadAlert();
        }
        GUILayout.Space(35);
        if (GUILayout.Button("SendScores 1220"))
        {
            // Sends a fixed score of 1220 while the prize flag is still computed from the stored
            // score.
            int cur_alert = AlertManager.getCurAlert();
            int my_scores = 1220;
            if (onSendAlertScores != null) {
                onSendAlertScores(cur_alert, my_scores, AlertManager.isSendPrize());
            }
            
        }
        GUILayout.Space(35);
        if (GUILayout.Button("GetTime"))
        {

            Debug.Log("GetTime: " + getAlertTimeToEnd());
        }
        GUILayout.Space(35);
        if (GUILayout.Button("ShowAlert"))
        {
            Debug.Log("idid: " + Alert.id + " tim: " + Alert.time_end + " scores: " + Alert.scores + " relat seconds: " + Alert.now_relative_seconds + " prevStairs: " + Alert.prev_index_stair + " isfupd: " + Alert.is_first_upd);
        }
    }
}
