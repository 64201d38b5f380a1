// Stands in for the Unity engine: how a force applies to a rigidbody.
namespace UnityEngine
{
    public enum ForceMode
    {
        Force = 0,
        Impulse = 1,
        Acceleration = 5
    }
}
