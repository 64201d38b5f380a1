using System;
using UnityEngine;

/// <summary>
/// An on/off switch: shows the state it is given and tells OnTouched when touched.
/// </summary>
public class ButtonSwitcher : MenuButton
{
    public Action OnTouched;

    public GameObject on;

    public GameObject off;

    public void Change(bool state)
    {
        on.SetActive(state);
        off.SetActive(!state);
    }

    public override void OnTouch()
    {
        if (OnTouched != null)
            OnTouched();
    }
}
