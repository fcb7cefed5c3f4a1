using System;

/// <summary>
/// A ship mod of the database; Enabled once it is set up on the ship, kept across starts.
/// </summary>
[Serializable]
public class Modificator
{
    public ModsType Type;

    public bool Enabled
    {
        get { return GameEnvironment.LoadInt("Mod" + Type) == 1; }
        set { GameEnvironment.SaveInt("Mod" + Type, value ? 1 : 0); }
    }
}
