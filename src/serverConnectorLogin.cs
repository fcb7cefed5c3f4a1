/// <summary>
/// Passes each login answer on to every handler of onLoginCopmletedLog; with no handler, the answer
/// is dropped.
/// </summary>
public class serverConnectorLogin
{
    public delegate void loginCopmleted(string answer);
    public static event loginCopmleted onLoginCopmletedLog;

    // answer "y": the login completed
    public static void loginCompleted(string answer)
    {
        if (onLoginCopmletedLog != null)
        {
            onLoginCopmletedLog(answer);
        }
    }
}
