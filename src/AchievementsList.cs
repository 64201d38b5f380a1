/// <summary>
/// Ids of the achievements that have a name in code.
/// </summary>
public class AchievementsList
{
    /// <summary>
    /// Survived a plane or chopper boss.
    /// </summary>
    public const int MISISTALONE = 3;
}
