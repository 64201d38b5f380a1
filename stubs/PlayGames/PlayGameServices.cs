// Stands in for the Google Play Games plugin (PlayGameServices). No player is ever signed in:
// sign-in reports failure to its callback and isSignedIn is false.
using System;
using UnityEngine;

public static class PlayGameServices
{
    public static void authenticate(Action<bool, string> done)
    {
        Debug.Log("PlayGameServices.authenticate(): not signed in");
        done(false, "no Play Games account on this device");
    }

    public static bool isSignedIn()
    {
        return false;
    }

    public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
    {
        Debug.Log("PlayGameServices.unlockAchievement(" + achievementId + "): not signed in");
    }
}
