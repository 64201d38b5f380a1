// Stands in for the AdColony video ads SDK (AdColony). A rewarded (V4VC) video of a configured zone
// counts as watched to its end and is answered through OnV4VCResult; ShowV4VC returns false when
// no video is available (a zone not configured, or a test's own call says so).
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AdColony
{
    public static event Action<bool, string, int> OnV4VCResult;

    private static readonly List<string> zones = new List<string>();
    private static bool videoAvailable = true;

    public static void Configure(string appVersion, string appId, params string[] zoneIds)
    {
        Debug.Log("AdColony.Configure(" + appVersion + ", " + appId + ")");
        zones.Clear();
        zones.AddRange(zoneIds);
    }

    public static bool IsV4VCAvailable(string zoneId)
    {
        return videoAvailable && zones.Contains(zoneId);
    }

    public static bool ShowV4VC(bool popup, string zoneId)
    {
        if (!IsV4VCAvailable(zoneId))
        {
            Debug.Log("AdColony.ShowV4VC(" + zoneId + "): no video available");
            return false;
        }
        Debug.Log("AdColony.ShowV4VC(" + zoneId + "): video watched to its end");
        if (OnV4VCResult != null) OnV4VCResult(true, "reward", 1);
        return true;
    }

    // Test only: false makes every zone report that no video is available.
    public static void SetVideoAvailableForTest(bool available)
    {
        videoAvailable = available;
    }
}
