// Stands in for the Facebook SDK (FB). No user is ever logged in, so a post fails through its
// callback.
using System;
using UnityEngine;

public static class FB
{
    public static void PostImage(byte[] image, string message, Action<bool, string> done)
    {
        Debug.Log("FB.PostImage(" + image.Length + " bytes): not logged in");
        done(false, "not logged in");
    }
}
