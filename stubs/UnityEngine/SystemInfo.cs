// Stands in for the Unity engine: facts about the device.
namespace UnityEngine
{
    public static class SystemInfo
    {
        public static int systemMemorySize { get { return 2048; } }
    }
}
