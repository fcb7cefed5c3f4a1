/// <summary>
/// A box picked up in a stage: a ship mod, or a core when it holds no mod or the mod is owned.
/// </summary>
public class SpecialLoot
{
    // Already granted
    public bool ok;
    public ModsType Mod = ModsType.None;
    public CoreType Core;
}
