using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// An event that happens once a calendar day, kept in PlayerPrefs as the day it last happened.
/// </summary>
public class SingleEventPerDay
{
    private readonly string key;

    public SingleEventPerDay(string key)
    {
        this.key = key;
    }

    private static string Today
    {
        get { return DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); }
    }

    public bool Available
    {
        get { return PlayerPrefs.GetString(key, "") != Today; }
    }

    public void Consume()
    {
        PlayerPrefs.SetString(key, Today);
    }
}
