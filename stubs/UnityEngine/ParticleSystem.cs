// Stands in for the Unity engine: a particle emitter holding its settings; nothing is emitted.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public float emissionRate = 10f;
        public float startSpeed = 5f;
        public Color startColor = Color.white;
    }
}
