/// <summary>
/// The ship mods a box may hold; the value is the mod's index in DataBase.ModList.
/// </summary>
public enum ModsType
{
    None = -1,
    DoubleGun,
    Shield,
    Magnet
}
