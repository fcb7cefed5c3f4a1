/*
 * Posts usage statistics whenever LoginMailManager raises its stat event, and records in a local
 * ini file which once-only and once-per-day flags the server accepted. Before posting, both flags
 * are read from the file and sent as 1 or 0. After the reply, flags answered with y are written
 * back and a kp value is stored on LoginMailManager. A failed request or an unparsable reply calls
 * Initer.reLoadDan(15). Two static PlayerPrefs helpers supply the stored values that are sent.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text;
using System.Security.Cryptography;
using IniZone;
using Prime31;

public class InstStat : MonoBehaviour
{

    /// <summary>
    /// KEY_TODAY holds the local date in yyyyMMdd form of the last accepted daily report, and
    /// KEY_REG holds 1 once registration was accepted.
    /// </summary>
    private static string NAME_FILE_OTHER = "zanachka.ini";
    private static string KEY_TODAY = "ktd";
    private static string KEY_REG = "krg";

    void Start()
    {




    }

    void Update()
    {
    }

    //------------------events----------------------


    private void OnEnable()
    {

        // OnDisable removes this same handler so that the static event no longer calls a disabled
        // component.
        LoginMailManager.onSendStatToServer += new LoginMailManager.sendStatToServer(sendStatToServ);



    }

    private void OnDisable()
    {

      
        LoginMailManager.onSendStatToServer -= new LoginMailManager.sendStatToServer(sendStatToServ);
    }

    //------------------get--------------------

    public static int getPrefI(string skey )
    {

        // A missing key yields 0.
        if (PlayerPrefs.HasKey(skey))
        {
            return PlayerPrefs.GetInt(skey);
        }
        else
        {
            return 0;
        }
    }

    //------------------get--------------------

    public static string getPrefS(string skey)
    {

        // A missing key yields an empty string; getPrefS("STAGE") and getPrefS("equipedM") rely on
        // this when the values were never stored.
        if (PlayerPrefs.HasKey(skey))
        {
            return PlayerPrefs.GetString(skey);
        }
        else
        {
            return string.Empty;
        }
    }
    //--------------------

    private void sendStatToServ( string user_name,string type_user)
    {

        // irg and itd are 1 while the file does not yet show the flag as set. For example, if ktd
        // already holds today's date, itd is 0.
        string url = serverConnector.serverUrl + "zindexjson19.php";
        int is_reg_val = isRegValFromFileFree() ? 1 : 0;
        int today_val = isToDayValFromFileFree() ? 1 : 0;
        WWWForm form = new WWWForm();
        //--------------------------
        form.AddField("ha", "kz179");
        form.AddField("irg", is_reg_val.ToString());
        form.AddField("itd", today_val.ToString());

        // The same md5GetUserId value is sent twice, under hsh and under uh.
        string confirm_string = serverConnector.md5GetUserId();

        form.AddField("hsh", confirm_string);

        form.AddField("ha2", "kz515");
        form.AddField("un", user_name);
        form.AddField("uh", confirm_string);
        form.AddField("ua", "y");
        form.AddField("ta", type_user);
        form.AddField("tg", Indexer.getFunTime().ToString());
        form.AddField("st", getPrefS("STAGE"));
        form.AddField("sc", GameEnvironment.Scores.ToString());
        form.AddField("rn", GameEnvironment.Rank.ToString());
        form.AddField("hc", getPrefS("equipedM"));
        form.AddField("ppu", LoginMailManager.getUserTypePay().ToString());
        form.AddField("mn", GameEnvironment.Coins);
        WWW www = new WWW(url, form);
        StartCoroutine(WaitForToLoginAnswer(www));




    }


    /// <summary>
    /// A network error or a null parse result leads to negativeCompleted; an empty body is not
    /// checked separately.
    /// </summary>
    private IEnumerator WaitForToLoginAnswer(WWW www)
    {

        yield return www;
        string reg_answer = String.Empty;
        string today_answer = String.Empty;
        if (www.error == null)
        {
            Debug.Log("hh = " + www);
            Dictionary<string, object> dict = www.data.dictionaryFromJson();

            if (dict != null)
            {
                if (dict.ContainsKey("irg"))
                {

                    reg_answer = dict["irg"].ToString();

                }
                if (dict.ContainsKey("itd"))
                {
                    today_answer = dict["itd"].ToString();

                }

                Dictionary<string, string> dic_str = new Dictionary<string, string>();



                // Only an answer of exactly y is recorded. Storing today's date makes
                // isToDayValFromFileFree return false for the rest of that local day.
                if (reg_answer == "y")
                {
                    dic_str.Add(KEY_REG, "1");
                }

                if (today_answer == "y")
                {
                    dic_str.Add(KEY_TODAY, DateTime.Now.ToString("yyyyMMdd"));
                }


                if (dict.ContainsKey("kp"))
                {

                    LoginMailManager.key_serv_pass = dict["kp"].ToString();

                }


                // Append is called even when neither flag came back as y, in which case the
                // dictionary is empty.
                saveStatToFile(dic_str);

            }
            else
            {

                negativeCompleted();
            }


        }
        else
        {
            negativeCompleted();

        }


    }

    private void huest()
    {
    }


    private void sendTest()
    {

        string url = serverConnector.serverUrl + "test.php";
        WWWForm form = new WWWForm();
        SerializeLD ld_save = LDManager.getLDToJson();
        form.AddField("idid", 5);



        form.AddField("ldobj", string.Empty);

        WWW www = new WWW(url, form);
        StartCoroutine(WaitForTest(www));
    }


    private IEnumerator WaitForTest(WWW www)
    {

        yield return www;


        Debug.Log("\nTEST LOOK: " + www.data);

    }

    //--------------------------------FILE FUNCTIONS---------------------------
    //--------------------------------
    private void saveStatToFile(Dictionary<string, string> dic_st)
    {

        IniFile.Append(NAME_FILE_OTHER, dic_st, true);
    }


    /// <summary>
    /// A missing key gives an empty string, which never equals a date, so the daily flag counts as
    /// free.
    /// </summary>
    private static bool isToDayValFromFileFree()
    {

        return !retFromKeyS(KEY_TODAY).Equals(DateTime.Now.ToString("yyyyMMdd")) ;




    }

    /// <summary>
    /// The flag is free unless krg parses to exactly 1. A missing or non-numeric value reads as 0.
    /// </summary>
    private static bool isRegValFromFileFree()
    {





        return (retFromKeyI(KEY_REG) != 1);

    }



    /// <summary>
    /// Each call loads the file again, so sendStatToServ reads it twice per post.
    /// </summary>
    private static int retFromKeyI(string key)
    {

        Dictionary<string, string> iniData = IniFile.Load(NAME_FILE_OTHER,true);
        if (!iniData.ContainsKey(key))
        {
            return 0;
        }

        int i_ret = 0;
        bool success = int.TryParse(iniData[key], out i_ret);
        if (success)
        {
            return i_ret;
        }
        else
        {
            return 0;
        }






    }

    private static string retFromKeyS(string key)
    {

        Dictionary<string, string> iniData = IniFile.Load(NAME_FILE_OTHER,true);
        if (!iniData.ContainsKey(key))
        {
            return string.Empty;
        }

        return iniData[key];

    }


    string GetMd5Hash(MD5 md5Hash, string input)
    {



        // Convert the input string to a byte array and compute the hash.  
        byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));

        // Create a new Stringbuilder to collect the bytes  
        // and create a string.  
        StringBuilder sBuilder = new StringBuilder();

        // Loop through each byte of the hashed data   
        // and format each one as a hexadecimal string.  
        for (int i = 0; i < data.Length; i++)
        {
            sBuilder.Append(data[i].ToString("x2"));
        }

        // Return the hexadecimal string.  
        return sBuilder.ToString();
    }

    /// <summary>
    /// Called on both failure paths of WaitForToLoginAnswer.
    /// </summary>
    private void negativeCompleted()
    {
        Initer.reLoadDan(15);
    }
}
