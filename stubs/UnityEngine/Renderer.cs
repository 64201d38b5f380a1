// Stands in for the Unity engine: what draws an object; it holds its material, nothing is drawn.
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        private Material shared;
        [NonSerialized] private bool own;

        // As in Unity, the first read makes a copy that belongs to this renderer.
        public Material material
        {
            get
            {
                if (!own) shared = shared == null ? new Material() : new Material(shared);
                own = true;
                return shared;
            }
            set { shared = value; own = true; }
        }
    }
}
