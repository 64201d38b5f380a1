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

        // The world points that bound this collider; a bare collider is its position.
        internal virtual Vector3[] Corners() { return new[] { transform.position }; }

        // The world box this collider fills, axis-aligned.
        internal void Bounds(out Vector3 min, out Vector3 max)
        {
            Vector3[] corners = Corners();
            min = max = corners[0];
            foreach (Vector3 p in corners)
            {
                min = new Vector3(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y), Mathf.Min(min.z, p.z));
                max = new Vector3(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y), Mathf.Max(max.z, p.z));
            }
        }
    }
}
