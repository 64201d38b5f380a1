/// <summary>
/// Cranes hang damage_crane chests over the road, drums stand on it, trucks drop damage chests
/// and, while GenerateChests.generateOnlyGold is set, gold ones.
/// </summary>
public enum ChestType
{
    damage_crane,
    drum,
    damage,
    gold
}
