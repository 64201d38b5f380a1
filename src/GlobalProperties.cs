using UnityEngine;

/// <summary>
/// Properties of the build that the scene sets.
/// Kept across scenes; later copies remove themselves.
/// </summary>
public class GlobalProperties : SingletonBehaviour<GlobalProperties>
{
    public string AppVersion = "1.0";

    void Awake()
    {
        KeepAcrossScenes();
    }
}
