// Stands in for the Unity engine: the base of colliders, which belong to the nearest rigidbody above them.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        private static int count;
        [NonSerialized] internal int id = ++count;

        public bool enabled = true;
        public bool isTrigger;

        internal Rigidbody Body
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parentT)
                {
                    Rigidbody r = t.go.GetComponent<Rigidbody>();
                    if (r != null) return r;
                }
                return null;
            }
        }

        // The world box this collider fills, axis-aligned.
        internal virtual void Bounds(out Vector3 min, out Vector3 max)
        {
            min = max = transform.position;
        }
    }
}
