using System;
using UnityEngine;

/// <summary>
/// A menu button that sends its named event on touch, with extraValue as payload when it is set.
/// </summary>
public class MenuButtonSWRVE : MenuButton
{
    public string SWRVE_NamedEvent;

    public string extraValue;

    public override void OnTouch()
    {
        if (String.IsNullOrEmpty(SWRVE_NamedEvent))
            return;

        if (String.IsNullOrEmpty(extraValue))
            SingletonBehaviour<SWRVE_EventsManager>.instance.UiEvent(SWRVE_NamedEvent);
        else
            SingletonBehaviour<SWRVE_EventsManager>.instance.UiEventWithPayload(PayloadsAssembler.SimplePayload("value", extraValue), SWRVE_NamedEvent);
    }
}
