// Stands in for the Unity engine: a sound source holding its settings; nothing is played.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool mute;
    }
}
