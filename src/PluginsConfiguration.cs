/*
 * Holds fixed identifier strings for the ad, analytics and game-service SDKs, with separate iOS
 * and Android values where a service needs them, plus an app version that is read live from
 * GlobalProperties. Other code reads these static fields directly, and none of the readonly fields
 * can be reassigned after class initialization.
 */
using System.Collections.Generic;

public class PluginsConfiguration
{
    public static readonly string adColonyAppID = "ADCOLONY_APP_ID";

    /// <summary>
    /// Maps an in-game reward name to its AdColony zone string; looking up a name not listed here,
    /// such as "speed", with the indexer throws KeyNotFoundException.
    /// </summary>
    public static readonly Dictionary<string, string> adColonyZones = new Dictionary<string, string>()
    {
        { "healthPack", "ADCOLONY_ZONE_HEALTH_PACK" },
        { "fuelUp", "ADCOLONY_ZONE_FUEL_UP" },
        { "cash", "ADCOLONY_ZONE_CASH" },
        { "nitro", "ADCOLONY_ZONE_NITRO" },
        { "shield", "ADCOLONY_ZONE_SHIELD" },
        { "test", "ADCOLONY_ZONE_TEST" }
    };

    public static readonly string chartBoostIOSAppId = "CHARTBOOST_IOS_APP_ID";
    public static readonly string chartBoostIOSAppSig = "CHARTBOOST_IOS_APP_SIGNATURE";
    public static readonly string chartBoostAndroidAppId = "CHARTBOOST_ANDROID_APP_ID";
    public static readonly string chartBoostAndroidAppSig = "CHARTBOOST_ANDROID_APP_SIGNATURE";

    public static readonly string flurryAppIDAndroid = "FLURRY_ANDROID_APP_ID";
    public static readonly string flurryAppIDiOS = "FLURRY_IOS_APP_ID";

	/// <summary>
	/// No copy is kept here: each read goes through GlobalProperties.instance, so it returns
	/// whatever version that object holds at the moment of the call.
	/// </summary>
	public static string applicationVersion
	{
		get { return GlobalProperties.instance.AppVersion; }
	}
	
	// Unity App ID
	public static readonly string UnityAppIDAndroid = "UNITY_ANDROID_APP_ID";
	
	// Upsight
	public static readonly string upsightTokenAndroid = "UPSIGHT_ANDROID_TOKEN";
	public static readonly string upsightSecretAndroid = "UPSIGHT_ANDROID_SECRET";
	public static readonly string upsightTokeniOS = "UPSIGHT_IOS_TOKEN";
	public static readonly string upsightSecretiOS = "UPSIGHT_IOS_SECRET";
	
#region GPG LEADERBOARDS
    /// <summary>
    /// Keyed by the leaderboard enum so callers choose the ID by type rather than by string; only
    /// SCORE and SPEED have entries, so any other enum value is missing.
    /// </summary>
    public static readonly Dictionary<GameServiceLeaderboards.LeaderboardsType, string> gpgLeaderboards = new Dictionary<GameServiceLeaderboards.LeaderboardsType, string>()
    {
        { GameServiceLeaderboards.LeaderboardsType.SCORE, "GPG_LEADERBOARD_SCORE_ID" },
        { GameServiceLeaderboards.LeaderboardsType.SPEED, "GPG_LEADERBOARD_SPEED_ID" }
    };            
#endregion
}
