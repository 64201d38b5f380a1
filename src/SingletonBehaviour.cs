using UnityEngine;

/// <summary>
/// Base of the scene's managers. instance returns the object set in instance_, or the scene's
/// first active T while instance_ is unset or destroyed; null when the scene has none.
/// </summary>
public class SingletonBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    protected static T instance_;

    public static T instance
    {
        get
        {
            if (instance_ == null)
            {
                instance_ = FindObjectOfType<T>();
            }
            return instance_;
        }
    }

    /// <summary>
    /// Keeps the first T across scene loads; a later copy removes its object and returns false.
    /// </summary>
    protected bool KeepAcrossScenes()
    {
        if (instance != this)
        {
            DestroyImmediate(gameObject);
            return false;
        }
        DontDestroyOnLoad(gameObject);
        return true;
    }
}
