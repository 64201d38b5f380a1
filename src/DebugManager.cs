using UnityEngine;

/// <summary>
/// Debug switches of the build. The first one loaded is kept across scenes; later copies remove
/// themselves.
/// </summary>
public class DebugManager : SingletonBehaviour<DebugManager>
{
    public static bool SWRVE_ON = true;

    public bool debug_mode = false;
    public bool shop_debug = false;
    public bool sending_to_swrve_revenueInfo = true;

    void Awake()
    {
        KeepAcrossScenes();
    }
}
