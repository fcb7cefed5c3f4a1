/*
 * Fetches leaderboard and prize data from the server and hands the results to LDController and
 * LDManager. While the component is enabled, it listens to three static events: a leaderboard load
 * request, a prize request for a date, and login completion. Each handler posts a form to zld.php
 * and starts a coroutine that waits for the reply, parses the JSON into dictionaries and lists,
 * and reports success or failure back to LDController. A successful prize reply also updates and
 * saves the stored leaderboard history. It then triggers a follow-up post whose reply is only
 * logged.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using Prime31;

public class InstLD : MonoBehaviour
{

    /// <summary>
    /// Keys read from the leaderboard reply: the trophy list, the end time and the prize list. The
    /// PRIZES_FROM_SERVER_* keys name fields inside each list entry. The dd and cco keys are also
    /// reused as form field names in outgoing posts.
    /// </summary>
    const string ALERT_ID_FROM_SERVER = "ui3d";
    const string TROPHY_FROM_SERVER = "tph";
    const string TIME_END_FROM_SERVER = "tmend";
    const string PRIZES_FROM_SERVER = "prz";
    const string PRIZES_FROM_SERVER_ID = "iid";
    const string PRIZES_FROM_SERVER_TPL = "tpl";
    const string PRIZES_FROM_SERVER_LPL = "lpl";
    const string PRIZES_FROM_SERVER_COUNTS = "cco";
    const string PRIZES_FROM_SERVER_DD = "dd";
    const string PRIZES_DEL_SERVER = "dl";
    const string PRIZES_DEL_SERVER_SUCC_VAL = "y";
    
    /// <summary>
    /// A prize reply counts as successful only when its res value equals y.
    /// </summary>
    const string SCRS_FROM_SERVER_SUCC_KEY = "res";
    const string SCRS_FROM_SERVER_SUCC_VAL = "y";
    const string SCRS_FROM_SERVER_RERE_KEY = "re";
    const string SCRS_FROM_SERVER_RERE_VAL = "y";
    
    /// <summary>
    /// Keys inside the gpo object of a prize reply. Three alternative keys set the prize id and
    /// three set the count, and the parser accepts any of them.
    /// </summary>
    const string GPO_FROM_SERVER_KEY = "gpo";
    const string GPO_FROM_SERVER_PRIZES_KEY = "przid";
    const string GPO_FROM_SERVER_PRIZES_II_KEY = "iid";
    const string GPO_FROM_SERVER_CCPRIZES_KEY = "ccount";
    const string GPO_FROM_SERVER_PRIZES_II_KEY2 = "prizes";
    const string GPO_FROM_SERVER_CCPRIZES_KEY2 = "ccprizes";
    
    /// <summary>
    /// ngh names the list of player entries in a prize reply, and rnk names the player's own rank.
    /// </summary>
    const string NGH_FROM_SERVER_KEY = "ngh";
    const string RANK_FROM_SERVER_KEY = "rnk";
    
    private static Dictionary<string, int> pn;
   
    private static Dictionary<string, int> po;
    
    private static Dictionary<string, int> pp;
    
    private static Dictionary<string, int> pq;
    
    /// <summary>
    /// Subscribes the three handlers. OnDisable removes the same ones, so a disabled component is
    /// no longer called by these static events.
    /// </summary>
    private void OnEnable()
    {

        LDController.onLoadLDFromServer += new LDController.loadLDFromServer(loadDanFromServer);
        LDController.onGetPrizeFromServer += new LDController.delegGetPrizeFromServer(getPrizeFromServer);
        serverConnectorLogin.onLoginCopmletedLog += new serverConnectorLogin.loginCopmleted(getPrizeNoneDateFromServer);

    }

    private void OnDisable()
    {

        // Removing with a fresh delegate instance works because delegates compare equal when their
        // target and method match.
        LDController.onLoadLDFromServer -= new LDController.loadLDFromServer(loadDanFromServer);
        LDController.onGetPrizeFromServer -= new LDController.delegGetPrizeFromServer(getPrizeFromServer);

        serverConnectorLogin.onLoginCopmletedLog -= new serverConnectorLogin.loginCopmleted(getPrizeNoneDateFromServer);

    }

    /// <summary>
    /// The reply is handled later by WaitForToLDAnswer, so the outcome reaches LDController through
    /// successAns or failedAns rather than as a return value.
    /// </summary>
    private void loadDanFromServer()
    {

        string url = serverConnector.serverUrl + "zld.php";
        Debug.Log("SENDSERVER");
        WWWForm form = new WWWForm();
        form.AddField("ha", "kv890");
        WWW www = new WWW(url, form);
        Debug.Log("\n-------------------)------------------");
        StartCoroutine(WaitForToLDAnswer(www));

    }



    /// <summary>
    /// Yields until the request finishes, then runs a chain of checks: no network error, parsable
    /// JSON, a non-empty body, and all of tph, tmend and prz present. Each failed check ends in
    /// sendFailed. A cast or number conversion that throws ends the coroutine with neither call.
    /// </summary>
    private IEnumerator WaitForToLDAnswer(WWW www)
    {

        yield return www;
        Debug.Log("\n-------------------(------------------");

        if (www.error == null)
        {
            // The JSON is parsed before the body is tested for emptiness, so a null parse result
            // is the first content check.
            Dictionary<string, object> dict = www.data.dictionaryFromJson();

            if (dict != null)
            {
                if (www.data != null && www.data != String.Empty)
                {
                    // SUCC
                    Debug.Log("\nWWW LOOKLD: " + www.data);


                    if (dict.ContainsKey(TROPHY_FROM_SERVER) && dict.ContainsKey(TIME_END_FROM_SERVER) && dict.ContainsKey(PRIZES_FROM_SERVER))
                    {

                        Dictionary<int, PrizeLD> for_prezents = new Dictionary<int, PrizeLD>();
                        Dictionary<int, Trophy> for_trophy = new Dictionary<int, Trophy>();
                     
                        // The end time is passed on as the text the server sent, without parsing.
                        string time_end =  dict[TIME_END_FROM_SERVER].ToString();
                        
                        //--------------------------------------PRIZES-------------------------
                        var prize_list = (List<object>)dict[PRIZES_FROM_SERVER];

                        // index counts only accepted prizes, so the keys in for_prezents run from
                        // 0 without gaps. For example, entries with iid 5, 0 and 7 become keys 0
                        // and 1.
                        int index = 0;
                        for (var i = 0; i < prize_list.Count; i += 1)
                        {

                            // Each list element must be a JSON object; any other element makes
                            // this cast throw.
                            var prize_dict = (Dictionary<string, object>)prize_list[i];

                            // Fields whose keys are missing keep 0, and keys not named in the
                            // switch are ignored.
                            int id = 0;
                            int topplace =0;
                            int lastplace =0;
                            int count = 0;
                            foreach (KeyValuePair<string, object> pair in prize_dict)
                            {
                                switch (pair.Key)
                                {

                                    case PRIZES_FROM_SERVER_ID:
                                        {
                                            // The value is converted through its string form, so
                                            // both a number and a quoted "12" give 12. Text such
                                            // as "1.5" throws a FormatException.
                                            id = Convert.ToInt32(pair.Value.ToString());

                                            break;



                                        }


                                    case PRIZES_FROM_SERVER_TPL:
                                        {
                                            topplace = Convert.ToInt32(pair.Value.ToString());
                                            
                                            break;

                                        }
                                    case PRIZES_FROM_SERVER_LPL:
                                        {
                                            lastplace = Convert.ToInt32(pair.Value.ToString());
                                            
                                            break;
                                        }
                                    case PRIZES_FROM_SERVER_COUNTS:
                                        {

                                            count = Convert.ToInt32(pair.Value.ToString());

                                            break;

                                        }

                                }
                            }

                            // Entries with a missing, zero or negative iid are dropped and do not
                            // take an index.
                            if (id > 0)
                            {
                                PrizeLD buf_prize = new PrizeLD();
                                buf_prize.id = id;
                                buf_prize.topplace = topplace;
                                buf_prize.lastplace = lastplace;

                                buf_prize.count = count;
                                for_prezents.Add(index, buf_prize);
                                index += 1;
                            }

                        }
                        //--------------------------------------TROPHY-------------------------

                        var trophy_list = (List<object>)dict[TROPHY_FROM_SERVER];

                        // index is reset so that trophy keys also start at 0.
                        index = 0;
                        for (var i = 0; i < trophy_list.Count; i += 1)
                        {

                            var trophy_dict = (Dictionary<string, object>)trophy_list[i];

                            int id = 0;
                            foreach (KeyValuePair<string, object> pair in trophy_dict)
                            {

                                switch (pair.Key)
                                {

                                    // Trophy entries use the same iid key, and only the id is read
                                    // from them.
                                    case PRIZES_FROM_SERVER_ID:
                                        {
                                            id = Convert.ToInt32(pair.Value.ToString());

                                            break;



                                        }
                                   

                                }
                            }

                            // The same rule as for prizes applies: non-positive ids are skipped
                            // without using an index.
                            if (id > 0)
                            {
                                Trophy buf_trophy = new Trophy();
                                buf_trophy.id = id;
                               
                                for_trophy.Add(index, buf_trophy);
                                index += 1;
                            }
                           

                        }


                        //-----------------------TROPHY------------------------
                        Debug.Log("\nJJJJJ99: ");

                        // Both dictionaries may be empty if the lists were empty or every id was
                        // non-positive; this still counts as success.
                        sendSuccess(time_end,for_prezents, for_trophy);
                        
                        
                    }
                    else
                    {
                        Debug.Log("\nJJJJJ90: ");
                        sendFailed();

                    }
                }
                else
                {
                    Debug.Log("\nJJJJJ92: ");
                    sendFailed();
                }
            }
            else
            {
                Debug.Log("\nJJJJJ97: ");
                sendFailed();
            }
        }
        else
        {
            Debug.Log("\nJJJJJ98: ");
            sendFailed();
            Debug.Log("\nWWW  HOOK: " + www.error);

        }
    }

    /// <summary>
    /// Only notifies LDController of the failure; no retry is started here.
    /// </summary>
    private void sendFailed( )
    {
        Debug.Log("\n-------------------()------------------");
        Debug.Log("\nDebuglog HUI  HOOK: ");
        LDController.failedAns();
    }

    private void sendSuccess(string time_end,Dictionary<int, PrizeLD> for_prezents, Dictionary<int, Trophy> for_trophy)
    {
       
        LDController.successAns(time_end,for_prezents,for_trophy);
    }

    /// <summary>
    /// Login completion handler. A request is sent only when the answer is exactly y and auto-login
    /// is marked complete; otherwise nothing is sent or reported. The reply goes through the same
    /// WaitForToScoresAnswer path as getPrizeFromServer, but no dd field is posted, so the date can
    /// only come from the reply.
    /// </summary>
    private void getPrizeNoneDateFromServer(string answer)
    {
        if (answer.Equals(SCRS_FROM_SERVER_SUCC_VAL))
        {

            string url = serverConnector.serverUrl + "zld.php";
            WWWForm form = new WWWForm();
            form.AddField("ha", "kv290");

            //--------------------------
            if (LoginMailManager.is_auto_login_comp == 1)
            {
                Debug.Log("LOGIN PEFIKKKKKKKKKKKKKKKKKKK==================================------>>>>>>>>>");
                // Adds the stored login values from LoginMailManager along with isa=y.
                form.AddField("vem", LoginMailManager.uemail);
                form.AddField("vun", LoginMailManager.uname);
                form.AddField("vha", LoginMailManager.upass);
                form.AddField("vpv", LoginMailManager.TTYPE);
                form.AddField("isa", "y");
                string confirm_string = serverConnector.getUserId();
                using (MD5 md5Hash2 = MD5.Create())
                {
                    confirm_string = serverConnector.GetMd5Hash(md5Hash2, confirm_string);
                }
                Debug.Log("-------ooo--------" + serverConnector.getUserId());
                Debug.Log("-------ppp--------" + confirm_string);
                // vui carries the user id exactly as serverConnector.getUserId returns it.
                form.AddField("vui", serverConnector.getUserId());
                WWW www = new WWW(url, form);
                StartCoroutine(WaitForToScoresAnswer(www));
            }
            else
            {
                Debug.Log("LOGIN HUI HUI PEFIKKKKKKKKKKKKKKKKKKK==================================------>>>>>>>>>");
            }

            //--------------------------

            
        }

    }



    /// <summary>
    /// Requests prize results for a given date. An empty ddate skips the network call and goes
    /// straight to sendPrizesFailed. is_only_top10 is sent as y or n under ot10.
    /// </summary>
    private void getPrizeFromServer(string ddate,int rank, bool is_only_top10)
    {

        Debug.Log("  r - "+rank+ "  ddate - "+ ddate +"  i10 - "+is_only_top10);
        string url = serverConnector.serverUrl + "zld.php";

        if (!ddate.Equals(String.Empty))
        {

            WWWForm form = new WWWForm();
            form.AddField("ha", "kv790");
            form.AddField(PRIZES_FROM_SERVER_DD, ddate);
            form.AddField("rank", rank);
            string ot10 = is_only_top10 ? "y" : "n";
            form.AddField("urk", rank);
            form.AddField("ot10", ot10);

            // Unlike getPrizeNoneDateFromServer, this method sends the request whether or not
            // auto-login is complete; only the login fields depend on that flag.
            if (LoginMailManager.is_auto_login_comp == 1)
            {
                Debug.Log("LOGIN PEFIKKKKKKKKKKKKKKKKKKK==================================------>>>>>>>>>");
                form.AddField("vem", LoginMailManager.uemail);
                form.AddField("vun", LoginMailManager.uname);
                form.AddField("vha", LoginMailManager.upass);
                form.AddField("vpv", LoginMailManager.TTYPE);
                form.AddField("isa", "y");

            }
            else
            {
                Debug.Log("LOGIN HUI HUI PEFIKKKKKKKKKKKKKKKKKKK==================================------>>>>>>>>>");
            }

            string confirm_string = serverConnector.getUserId();
            using (MD5 md5Hash2 = MD5.Create())
            {
                confirm_string = serverConnector.GetMd5Hash(md5Hash2, confirm_string);
            }
            Debug.Log("-------ooo--------" + serverConnector.getUserId());
            Debug.Log("-------ppp--------" + confirm_string);
            form.AddField("vui", serverConnector.getUserId());
            WWW www = new WWW(url, form);
            StartCoroutine(WaitForToScoresAnswer(www));
        }
        else
        {
            sendPrizesFailed();
        }
       
    }



    /// <summary>
    /// Parses a prize reply. Success needs no error, a JSON object, a non-empty body, res equal to
    /// y, a gpo object and an ngh list; each missing piece ends in sendPrizesFailed. A reply that
    /// lacks the res key passes none of the branches and reports nothing.
    /// </summary>
    private IEnumerator WaitForToScoresAnswer(WWW www)
    {

        yield return www;

        string ddate = String.Empty;
        if (www.error == null)
        {
            Dictionary<string, object> dict = www.data.dictionaryFromJson();

            if (dict != null)
            {
                if (www.data != null && www.data != String.Empty)
                {

                    Debug.Log("YYYYUUUU<> =" + www.data);
                    // SUCC
                    if (dict.ContainsKey(SCRS_FROM_SERVER_SUCC_KEY))
                    {
                        List<LdData.Player> listPlayers = new List<LdData.Player>();
                        
                        // -1 means the rank is unknown: it stays -1 when rnk is missing or is not
                        // an integer.
                        int g_rank = -1;

                        // This is object equality, so only a string value of y matches; a boolean
                        // or number does not.
                        if (dict[SCRS_FROM_SERVER_SUCC_KEY].Equals(SCRS_FROM_SERVER_SUCC_VAL))
                        {
                            if (dict.ContainsKey(PRIZES_FROM_SERVER_DD))
                            {

                                ddate = dict[PRIZES_FROM_SERVER_DD].ToString();

                            }

                            if (dict.ContainsKey(RANK_FROM_SERVER_KEY))
                            {
                                bool success = int.TryParse(dict[RANK_FROM_SERVER_KEY].ToString(), out g_rank);
                                if (!success)
                                {
                                    g_rank = -1;
                                }
                            }

                            //------------DELETE------
                            if(dict.ContainsKey(PRIZES_DEL_SERVER) && dict[PRIZES_DEL_SERVER].Equals(PRIZES_DEL_SERVER_SUCC_VAL))
                            {
                                Debug.Log("PIZADDDDD="+ddate);
                                LDManager.delFromHistory(ddate);
                                LDManager.SaveLD();
                            }
                            //----------------------

                            if (dict.ContainsKey(GPO_FROM_SERVER_KEY))
                            {
                                    // gpo must be a JSON object. If several aliases of one field
                                    // are present, the last one seen in enumeration order wins.
                                    var gpo_dict = (Dictionary<string, object>)dict[GPO_FROM_SERVER_KEY];

                                    int prize_id = 0;
                                    int count = 0;
                                    foreach (KeyValuePair<string, object> pair in gpo_dict)
                                    {
                                        switch (pair.Key)
                                        {

                                            case GPO_FROM_SERVER_PRIZES_KEY:
                                            case GPO_FROM_SERVER_PRIZES_II_KEY:
                                            case GPO_FROM_SERVER_PRIZES_II_KEY2:
                                                {
                                                    prize_id = Convert.ToInt32(pair.Value.ToString());
                                                    break;
                                            }


                                            case GPO_FROM_SERVER_CCPRIZES_KEY:
                                            case PRIZES_FROM_SERVER_COUNTS:
                                            case GPO_FROM_SERVER_CCPRIZES_KEY2:
                                                {

                                                    count = Convert.ToInt32(pair.Value.ToString());

                                                    break;

                                                }

                                        }
                                    }

                                // NGH list
                                if (dict.ContainsKey(NGH_FROM_SERVER_KEY))
                                {
                                    // A JSON null for ngh casts to null and is caught below. yield
                                    // break ends the coroutine after the failure is reported.
                                    var ngh_list = (List<object>)dict[NGH_FROM_SERVER_KEY];
                                    Dictionary<int, LdData.Player> buf_players = new Dictionary<int, LdData.Player>();
                                    if (ngh_list == null)
                                    {
                                        Debug.Log("\n -----------------------KKKKKKKKKKKKKKKK--------------- ");
                                        sendPrizesFailed();
                                        yield break;
                                    }
                                    for (var i = 0; i < ngh_list.Count; i += 1)
                                    {
                                        // The sc, nm, rt and rg values are passed to the setters
                                        // as strings, and other keys are ignored. Players are
                                        // added in the order the server lists them.
                                        var player_dict = (Dictionary<string, object>)ngh_list[i];
                                        LdData.Player myPlayer = new LdData.Player();
                                        foreach (KeyValuePair<string, object> player_pair in player_dict)
                                        {
                                            switch (player_pair.Key)
                                            {

                                                case "sc":
                                                    {

                                                        Debug.Log("\nMint: " + player_pair.Value.ToString());
                                                        myPlayer.setScore(player_pair.Value.ToString());
                                                        break;



                                                    }
                                                case "nm":
                                                    {
                                                        myPlayer.setUname(player_pair.Value.ToString());
                                                        break;
                                                    }
                                                case "rt":
                                                    {
                                                        myPlayer.setRating(player_pair.Value.ToString());
                                                        break;
                                                    }
                                                case "rg":
                                                    {
                                                        myPlayer.setRang(player_pair.Value.ToString());
                                                        break;
                                                    }

                                            }
                                        }
                                        listPlayers.Add(myPlayer);
                                        buf_players.Add(i, myPlayer);
                                    }

                                    // Logs each parsed player with its name, score, rating and
                                    // rang.
                                    for (var i = 0; i < listPlayers.Count; i += 1)
                                    {
                                        LdData.Player buf_pl = listPlayers[i];
                                        Debug.Log("\n LPname  "+i+": "+buf_pl.getUname()+" -  LPscore: "+buf_pl.getScore()+" -  LPrating: "+buf_pl.getRating()+" LPrang: "+buf_pl.getRang());

                                    }

                                    // A prize is passed on only when prize_id and count are both
                                    // positive and a date was received. Otherwise
                                    // sendPrizesSuccess still runs with 0 and 0, so the rank and
                                    // player list are delivered. For example, gpo {iid: 4, cco: 2}
                                    // with dd present sends 4 and 2; without dd it sends 0 and 0.
                                    if (count > 0 &&  prize_id > 0 &&
                                        !ddate.Equals(String.Empty))
                                        {
                                        Debug.Log("prz: " + prize_id + "  ;  cc: " + count);
                                        sendPrizesSuccess(prize_id,count,ddate,g_rank,listPlayers);
                                    }
                                    else
                                    {
                                        sendPrizesSuccess(0, 0, ddate, g_rank, listPlayers);
                                    }
                                }
                                else
                                {
                                    Debug.Log("\n -----------------------ZZZZZZZZZZZZZZZZZZZZZZZZ--------------- ");
                                    sendPrizesFailed();
                                }
                            }
                            else
                            {
                                sendPrizesFailed();
                            }
                        }
                        else
                        {
                            sendPrizesFailed();
                        }
                    }

                }
                else
                {
                    sendPrizesFailed();
                }
            }
            else
            {
                sendPrizesFailed();
            }

        }
        else
        {
            sendPrizesFailed();
            Debug.Log("\nWWW  HOOK: " + www.error);

        }
    }

    /// <summary>
    /// Resets the loading flag to -1, as success also does; no other listener is told about the
    /// failure.
    /// </summary>
    private void sendPrizesFailed()
    {

        LDController.is_prize_loading = -1;
         
        Debug.Log("sendPrizesFailed");
       
    }

    /// <summary>
    /// Steps run in order: clear the loading flag, remove ddate from history, add the result
    /// through LDController.addPrizes, save, then post a follow-up with pid, cco and dd. It also
    /// runs for the 0/0 case, so the follow-up is then sent with zeros.
    /// </summary>
    private void sendPrizesSuccess(int prize_id, int count,string ddate, int rank, List<LdData.Player> listT10Players)
    {
        LDController.is_prize_loading = -1;
        Debug.Log("pr SSWND - " + prize_id + " -- " + count +" -- "+ ddate);
        LDManager.delFromHistory(ddate);
        LDController.addPrizes(prize_id,count,rank, listT10Players,ddate);
        LDManager.SaveLD();

        string url = serverConnector.serverUrl + "zld.php";
        WWWForm form = new WWWForm();
        form.AddField("ha", "kv792");

        // Login fields are added only after auto-login, but vui and the prize fields are always
        // sent.
        if (LoginMailManager.is_auto_login_comp == 1)
        {
            form.AddField("vem", LoginMailManager.uemail);
            form.AddField("vun", LoginMailManager.uname);
            form.AddField("vha", LoginMailManager.upass);
            form.AddField("vpv", LoginMailManager.TTYPE);
            form.AddField("isa", "y");

        }
        form.AddField("vui", serverConnector.getUserId());
        form.AddField("pid", prize_id);
        form.AddField(PRIZES_FROM_SERVER_COUNTS, count);
        form.AddField(PRIZES_FROM_SERVER_DD, ddate);
        WWW www = new WWW(url, form);
        StartCoroutine(WaitForToPrizeAnswer(www));


    }

    /// <summary>
    /// The follow-up reply is only logged; nothing in it changes state.
    /// </summary>
    private IEnumerator WaitForToPrizeAnswer(WWW www)
    {

        yield return www;
        Debug.Log(www.data);
       

    }


    //------------------
}
