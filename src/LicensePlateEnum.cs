/// <summary>
/// Kinds of car a plate belongs to; GetPlatesForType unlocks one kind.
/// </summary>
public enum LicensePlateEnum
{
    STANDARD,
    SPORT,
    MUSCLE,
    SUPER
}
