using System;
using UnityEngine;

/// <summary>
/// Tells the menu's parts which menu was left and which is shown, and asks the listeners to
/// refresh the totals.
/// </summary>
public class _Menu_LeveL_EventDispatcher : SingletonBehaviour<_Menu_LeveL_EventDispatcher>
{
    public static Action<int> ShowHandler;

    public static Action<int> HideHandler;

    private int shownId = -1;

    void Start()
    {
        UpdateTotal_Score();
    }

    public void ShowCamera()
    {
        int id = SingletonBehaviour<MainMenuCameraManager>.instance.current_MenuCamera_id;
        if (id == shownId)
            return;

        if (shownId >= 0 && HideHandler != null)
            HideHandler(shownId);

        shownId = id;
        if (ShowHandler != null)
            ShowHandler(id);
    }

    public void UpdateTotal_Score()
    {
        foreach (Hard_Menu_Event_Listener listener in Hard_Menu_Event_Listener.listeners)
        {
            listener.OnUpdate();
        }
    }
}
