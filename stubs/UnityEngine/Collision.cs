// Stands in for the Unity engine: what a collision message tells about the other side.
namespace UnityEngine
{
    public class Collision
    {
        public Collider collider { get; internal set; }
        internal Rigidbody body;
        public ContactPoint[] contacts { get; internal set; }
        public GameObject gameObject { get { return body != null ? body.gameObject : collider.gameObject; } }
    }
}
