using System.Collections.Generic;

/// <summary>
/// Achievements earned in play wait in ListOfNewAchievementsId until the main menu saves them.
/// </summary>
public static class Achievements
{
    public static Dictionary<int, Achievement> ListOfAchievements;
    public static List<int> ListOfNewAchievementsId = new List<int>();

    static Achievements()
    {
        Load();
    }

    /// <summary>
    /// Reads from PlayerPrefs which achievements are kept, and forgets unsaved new ones.
    /// </summary>
    public static void Load()
    {
        ListOfAchievements = new Dictionary<int, Achievement>();
        Add(AchievementsList.MISISTALONE, "Boss Survivor", "achievement_boss_survivor");
        Add(8, "Quick Fix", "achievement_quick_fix");
        Add(10, "Lane Keeper", "achievement_lane_keeper");
        ListOfNewAchievementsId.Clear();
    }

    private static void Add(int id, string name, string googleHash)
    {
        ListOfAchievements[id] = new Achievement(id, name, googleHash);
    }

    /// <summary>
    /// Queues the achievement when it is earned for the first time ever.
    /// </summary>
    public static void checkAndSet(int id)
    {
        Achievement achievement;
        if (!ListOfAchievements.TryGetValue(id, out achievement) || achievement.saved)
        {
            return;
        }
        if (!ListOfNewAchievementsId.Contains(id))
        {
            ListOfNewAchievementsId.Add(id);
        }
    }
}
