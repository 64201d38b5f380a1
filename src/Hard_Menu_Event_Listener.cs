using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Refreshed by _Menu_LeveL_EventDispatcher.UpdateTotal_Score. Registered on its first activation
/// and kept until destroyed, so it is reached while inactive too.
/// </summary>
public class Hard_Menu_Event_Listener : MonoBehaviour
{
    internal static readonly List<Hard_Menu_Event_Listener> listeners = new List<Hard_Menu_Event_Listener>();

    public virtual void OnUpdate()
    {
    }

    protected void Awake()
    {
        listeners.Add(this);
    }

    protected void OnDestroy()
    {
        listeners.Remove(this);
    }
}
