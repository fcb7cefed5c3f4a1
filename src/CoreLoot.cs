using System;

/// <summary>
/// A core of the database and how many of it the player owns, kept across starts.
/// </summary>
[Serializable]
public class CoreLoot
{
    public CoreType Type;

    public int Count
    {
        get { return GameEnvironment.LoadInt("Core" + Type); }
        set { GameEnvironment.SaveInt("Core" + Type, value); }
    }
}
