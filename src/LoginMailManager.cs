using UnityEngine;

public class LoginMailManager
{
    public delegate void sendStatToServer(string user_name, string type_user);
    public static event sendStatToServer onSendStatToServer;

    // the platform the game runs on, sent with every login
    public const string TTYPE = "android";

    // 1 when the user is logged in with the fields below
    public static int is_auto_login_comp = 0;
    public static string uemail = string.Empty;
    public static string uname = string.Empty;
    public static string upass = string.Empty;

    // the key the server handed out to this device; scores are signed with it
    public static string key_serv_pass = string.Empty;

    // 1 when the user has paid in the game, else 0
    public static int getUserTypePay()
    {
        return PlayerPrefs.GetInt("UserTypePay", 0);
    }

    public static void sendStatToServ(string user_name, string type_user)
    {
        if (onSendStatToServer != null)
        {
            onSendStatToServer(user_name, type_user);
        }
    }
}
