/// <summary>
/// Ten generation modes numbered from zero, with Nothing last at nine.
/// </summary>
public enum GenerationMode
{
    NormalTrucks,
    DroppingTrucks,
    Crates,
    Plane,
    Chopper,
    Pursuit,
    ThiefTruck,
    GoldRun,
    PolicePatrol,
    Nothing
}
