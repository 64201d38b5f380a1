using System;
using UnityEngine;

/// <summary>
/// A countdown in real time, so it goes on while the game is paused; shows the time left as
/// minutes and seconds.
/// </summary>
public class TimeCount : MonoBehaviour
{
    public bool run;

    public bool finished;

    public float timeToEnd;

    public TextMesh text;

    private float lastTime;

    void OnEnable()
    {
        lastTime = Time.realtimeSinceStartup;
    }

    void Update()
    {
        float now = Time.realtimeSinceStartup;
        if (run)
        {
            timeToEnd -= now - lastTime;
            if (timeToEnd <= 0)
            {
                timeToEnd = 0;
                run = false;
                finished = true;
            }
        }
        lastTime = now;

        if (text)
        {
            int seconds = (int)Math.Ceiling(timeToEnd);
            text.text = (seconds / 60) + ":" + (seconds % 60).ToString("00");
        }
    }
}
