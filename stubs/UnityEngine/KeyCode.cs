// Stands in for the Unity engine: keyboard keys, with Unity's values.
namespace UnityEngine
{
    public enum KeyCode
    {
        P = 112
    }
}
