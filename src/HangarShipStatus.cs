/// <summary>
/// A hangar ship's status: not bought, bought, or the one in use.
/// </summary>
public enum HangarShipStatus {
    NonActive,
    Active,
    Equiped
}
