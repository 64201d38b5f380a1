using UnityEngine;

/// <summary>
/// An event that happens once for each version, kept in PlayerPrefs.
/// </summary>
public class SingleEvent
{
    private readonly string key;

    private readonly string version;

    public SingleEvent(string key, string version)
    {
        this.key = key;
        this.version = version;
    }

    public bool firstTime
    {
        get { return PlayerPrefs.GetString(key, "") != version; }
    }

    public void Consume()
    {
        PlayerPrefs.SetString(key, version);
    }
}
