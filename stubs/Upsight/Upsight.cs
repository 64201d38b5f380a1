// Stands in for the Upsight marketing SDK (Upsight). No network is reached: each call is logged,
// and content requests fail as they do when there is no content to show.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Upsight
{
    public static event Action<string, string> contentRequestFailedEvent;

    public static void init(string appToken, string appSecret, string gcmProjectNumber)
    {
        Debug.Log("Upsight.init(" + appToken + ")");
    }

    public static void requestAppOpen()
    {
        Debug.Log("Upsight.requestAppOpen()");
    }

    public static void sendContentRequest(string placement, bool showsOverlayImmediately, bool shouldAnimate, Dictionary<string, object> dimensions)
    {
        Debug.Log("Upsight.sendContentRequest(" + placement + ")");
        if (contentRequestFailedEvent != null) contentRequestFailedEvent(placement, "no content available");
    }
}
