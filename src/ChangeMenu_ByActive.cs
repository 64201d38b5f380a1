/*
 * Menu button that can stop or restart a TimeCount, opens Menu under parent when Menu is set, and
 * then runs the base touch.
 */
using UnityEngine;

public class ChangeMenu_ByActive : MenuButtonSWRVE
{
    public GameObject Menu;

    public TimeCount timeCount;

    public GameObject parent;

    public bool StopTimeCount = false;

    public bool WakeUpTimeCount = false;

    public override void OnTouch()
    {
        // If both flags are set, the counter ends up running, because WakeUpTimeCount is applied
        // second.
        if (StopTimeCount)
            timeCount.run = false;

        if (WakeUpTimeCount)
            timeCount.run = true;



        if (Menu)
        {
            GuiManager.instance.OpenWindow(Menu, this.parent);
        }

        base.OnTouch();
    }
}
