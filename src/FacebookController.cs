/*
 * Posts the screenshot file to Facebook with a message, and logs whether the post worked.
 */
using System.IO;
using UnityEngine;

/// <summary>
/// Shares on Facebook the screenshot that ScreenButton captured.
/// </summary>
public class FacebookController : SingletonBehaviour<FacebookController>
{
    public string screenshotFilename = "someScreenshot.png";
    public string message = "My car";

    public void CompleteShareImage()
    {
        // When the file is missing, an empty byte array is posted in its place rather than the
        // call being skipped.
        byte[] image = File.Exists(screenshotFilename) ? File.ReadAllBytes(screenshotFilename) : new byte[0];
        FB.PostImage(image, message, OnPosted);
    }

    private void OnPosted(bool posted, string error)
    {
        if (posted)
            Debug.Log("Facebook: screenshot posted");
        else
            Debug.Log("Facebook: share failed => " + error);
    }
}
