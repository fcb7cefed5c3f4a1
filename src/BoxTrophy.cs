/// <summary>
/// Opens the boxes found in a stage.
/// </summary>
public static class BoxTrophy
{
    // The database's core of that type.
    public static CoreLoot DropLoot(CoreType core)
    {
        return GameEnvironment.DataBase.CoreList[(int)core];
    }

    // The mod goes on the ship and the menu marks it as new.
    public static void SetupModeOnShip(Modificator mod)
    {
        mod.Enabled = true;
        GameEnvironment.SaveInt("NewMods", GameEnvironment.LoadInt("NewMods") + 1);
    }
}
