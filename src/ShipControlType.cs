/// <summary>
/// How the player steers the ship: not at all, relative to where the finger went down, or to the
/// touch point itself.
/// </summary>
public enum ShipControlType {
    Non,
    Relative,
    Touch
}
