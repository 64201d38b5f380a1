using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// The player's settings and progress, kept in PlayerPrefs. Load reads them at the first touch
/// and counts the session; Save writes them back.
/// </summary>
public static class GameSettings
{
    /// <summary>
    /// The key Keys keeps the health-pack count under.
    /// </summary>
    private const string HealthKey = "HJKLOKJHMK";

    public static int swipe;
    public static int health;
    public static int totalGames;
    public static bool IsPaidUser;
    public static int Number_of_sessions;
    public static int Cash;
    public static int doublePack;
    public static int ak_fanpage_liked;
    public static int fo_fanpage_liked;
    public static int watchedVideoForEarnCash;
    public static int videosAnnuled;
    public static int[] leaderBoard_score = new int[2];

    public static int phantom;
    public static int likeASir;
    public static int likeASirON;
    public static int tooth;
    public static int toothON;

    // Values of this run of the program only.
    public static bool summary;
    public static bool isScoreRecord;
    public static bool isSpeedRecord;
    public static float CashErnedForNewScore;
    public static int number_of_games_played_from_startup;
    public static int moreGamesShowed;

    public static string DolarString = "$";
    public static string EuroString = "\u20ac";

    static GameSettings()
    {
        Load();
    }

    public static bool ShowAdverts
    {
        get { return !IsPaidUser; }
    }

    /// <summary>
    /// Reads everything from PlayerPrefs as a start of the program does, and counts one more session.
    /// </summary>
    public static void Load()
    {
        // Keys reads the health-pack count from the same key when it is first used: have that
        // happen now, so that it never puts back a count changed since and not yet saved.
        RuntimeHelpers.RunClassConstructor(typeof(Keys).TypeHandle);
        swipe = PlayerPrefs.GetInt("swipe", 0);
        health = PlayerPrefs.GetInt(HealthKey, 4);
        totalGames = PlayerPrefs.GetInt("totalGames", 0);
        IsPaidUser = PlayerPrefs.GetInt("IsPaidUser", 0) == 1;
        Cash = PlayerPrefs.GetInt("Cash", 0);
        doublePack = PlayerPrefs.GetInt("doublePack", 0);
        ak_fanpage_liked = PlayerPrefs.GetInt("ak_fanpage_liked", 0);
        fo_fanpage_liked = PlayerPrefs.GetInt("fo_fanpage_liked", 0);
        watchedVideoForEarnCash = PlayerPrefs.GetInt("watchedVideoForEarnCash", 0);
        videosAnnuled = PlayerPrefs.GetInt("videosAnnuled", 0);
        for (int i = 0; i < leaderBoard_score.Length; i++)
        {
            leaderBoard_score[i] = PlayerPrefs.GetInt("leaderBoard_score" + i, 0);
        }

        phantom = PlayerPrefs.GetInt("phantom", 0);
        likeASir = PlayerPrefs.GetInt("likeASir", 0);
        likeASirON = PlayerPrefs.GetInt("likeASirON", 0);
        tooth = PlayerPrefs.GetInt("tooth", 0);
        toothON = PlayerPrefs.GetInt("toothON", 0);

        summary = false;
        isScoreRecord = false;
        isSpeedRecord = false;
        CashErnedForNewScore = 0f;
        number_of_games_played_from_startup = 0;
        moreGamesShowed = 0;

        Number_of_sessions = PlayerPrefs.GetInt("Number_of_sessions", 0) + 1;
        PlayerPrefs.SetInt("Number_of_sessions", Number_of_sessions);
    }

    public static void Save()
    {
        PlayerPrefs.SetInt("swipe", swipe);
        PlayerPrefs.SetInt(HealthKey, health);
        PlayerPrefs.SetInt("totalGames", totalGames);
        PlayerPrefs.SetInt("IsPaidUser", IsPaidUser ? 1 : 0);
        PlayerPrefs.SetInt("Cash", Cash);
        PlayerPrefs.SetInt("doublePack", doublePack);
        PlayerPrefs.SetInt("ak_fanpage_liked", ak_fanpage_liked);
        PlayerPrefs.SetInt("fo_fanpage_liked", fo_fanpage_liked);
        PlayerPrefs.SetInt("watchedVideoForEarnCash", watchedVideoForEarnCash);
        PlayerPrefs.SetInt("videosAnnuled", videosAnnuled);
        for (int i = 0; i < leaderBoard_score.Length; i++)
        {
            PlayerPrefs.SetInt("leaderBoard_score" + i, leaderBoard_score[i]);
        }
        saveMyster();
    }

    /// <summary>
    /// Saves the mystery box extras.
    /// </summary>
    public static void saveMyster()
    {
        PlayerPrefs.SetInt("phantom", phantom);
        PlayerPrefs.SetInt("likeASir", likeASir);
        PlayerPrefs.SetInt("likeASirON", likeASirON);
        PlayerPrefs.SetInt("tooth", tooth);
        PlayerPrefs.SetInt("toothON", toothON);
    }

    /// <summary>
    /// Fills the tank with one free gas.
    /// </summary>
    public static void SetOneFreeGas()
    {
        PlayerPrefs.SetInt("gas", 1);
    }
}
