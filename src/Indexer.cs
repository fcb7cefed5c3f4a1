using UnityEngine;

public class Indexer
{
    // the play time, in whole seconds since the game started
    public static int getFunTime()
    {
        return (int)Time.realtimeSinceStartup;
    }
}
