/// <summary>
/// Tuning values of the level: hit damage factors, and the save-me window's countdowns and titles.
/// </summary>
public static class ResourcesManager
{
    public static float TruckSideDMG = 1f;
    public static float TruckRearDMG = 1f;
    public static float DamageChestDMG = 0.2f;

    public static float M_OutOfHP_D__time_counter = 5f;
    public static float M_CarIsSmashed_D__time_counter = 7f;

    public static string M_OutOfHP_D__tittle = "OUT OF HEALTH PACKS";
    public static string M_CarIsSmashed_D__tittle = "YOUR CAR IS SMASHED";
}
