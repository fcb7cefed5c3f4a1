/// <summary>
/// Opens the boxes found in a stage.
/// </summary>
public static class BoxTrophy
{
    // The database's core of that type, or null when the database has none.
    public static CoreLoot DropLoot(CoreType core)
    {
        CoreLoot[] list = GameEnvironment.DataBase.CoreList;
        if ((int)core < 0 || (int)core >= list.Length)
            return null;
        return list[(int)core];
    }

    // The mod goes on the ship and the menu marks it as new.
    public static void SetupModeOnShip(Modificator mod)
    {
        mod.Enabled = true;
        GameEnvironment.SaveInt("NewMods", GameEnvironment.LoadInt("NewMods") + 1);
    }
}
