/// <summary>
/// The Play Games leaderboards the game submits to (ids in PluginsConfiguration.gpgLeaderboards).
/// </summary>
public class GameServiceLeaderboards
{
    public enum LeaderboardsType
    {
        SCORE,
        SPEED
    }
}
