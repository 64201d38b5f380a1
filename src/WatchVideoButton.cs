/// <summary>
/// Five values, HEALTH through SHIELD, taking the default numbers 0 to 4.
/// </summary>
public enum WatchVideoButton
{
    HEALTH,
    FUEL_UP,
    CASH,
    NITRO,
    SHIELD
}
