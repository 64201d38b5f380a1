// Stands in for the Unity engine: one finger on the screen during a frame.
namespace UnityEngine
{
    public struct Touch
    {
        public Vector2 position { get; internal set; }
        public TouchPhase phase { get; internal set; }
    }
}
