/// <summary>
/// Five button control kinds, numbered from zero in declared order.
/// </summary>
public enum ButtonControlType
{
    LEFT,
    RIGHT,
    BOOST,
    HP,
    KILL_ON_DEBUG
}
