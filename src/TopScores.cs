/// <summary>
/// Forwards score requests to whichever handlers subscribed to its static events. sendScores and
/// saveScores each choose between two events by whether LoginMailManager.key_serv_pass is null or
/// empty, then raise the chosen one with the score and flag unchanged; readScores raises its single
/// event. A call whose chosen event has no subscribers does nothing.
/// </summary>
public class TopScores
{
    public delegate void sendGetTopScoresServer(int scores, bool is_false);
    public static event sendGetTopScoresServer onsendGetTopScoresServer;
    public static event sendGetTopScoresServer onsendGetTopScoresServerNoPass;
    public static event sendGetTopScoresServer onsendGetTopScoresServerNoPassSO;
    public static event sendGetTopScoresServer onSendSaveOnly;

    public delegate void readScoresFromServer(int scores);
    public static event readScoresFromServer onreadScoresFromServer;

    // sends the score and gets the board back; the server's key is fetched first when there is none
    public static void sendScores(int scores, bool is_false)
    {
        // A null or empty key selects the NoPass event; once a key exists,
        // onsendGetTopScoresServer is raised.
        sendGetTopScoresServer send = string.IsNullOrEmpty(LoginMailManager.key_serv_pass) ? onsendGetTopScoresServerNoPass : onsendGetTopScoresServer;
        if (send != null)
        {
            send(scores, is_false);
        }
    }

    // only saves the score
    public static void saveScores(int scores, bool is_false)
    {
        // Same key test as sendScores, choosing between the NoPassSO and save-only events.
        sendGetTopScoresServer send = string.IsNullOrEmpty(LoginMailManager.key_serv_pass) ? onsendGetTopScoresServerNoPassSO : onSendSaveOnly;
        if (send != null)
        {
            send(scores, is_false);
        }
    }

    // only reads the board
    public static void readScores(int scores)
    {
        if (onreadScoresFromServer != null)
        {
            onreadScoresFromServer(scores);
        }
    }
}
