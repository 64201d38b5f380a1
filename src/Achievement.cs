using UnityEngine;

/// <summary>
/// One achievement: its name, its Play Games id, and whether it is kept as earned.
/// </summary>
public class Achievement
{
    public string name;
    public string GoogleHash;
    public bool saved;

    private readonly int id;

    public Achievement(int id, string name, string googleHash)
    {
        this.id = id;
        this.name = name;
        GoogleHash = googleHash;
        saved = PlayerPrefs.GetInt(Key, 0) == 1;
    }

    private string Key
    {
        get { return "achievement_" + id; }
    }

    /// <summary>
    /// Keeps the achievement as earned.
    /// </summary>
    public void save()
    {
        saved = true;
        PlayerPrefs.SetInt(Key, 1);
    }
}
