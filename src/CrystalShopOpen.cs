/// <summary>
/// Where a shop was opened from.
/// </summary>
public enum CrystalShopOpen {
    Direct,
    FinalEnergyLow
}
