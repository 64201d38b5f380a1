// Stands in for the Unity engine: a part attached to a GameObject, with its shortcuts.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }

        public string tag
        {
            get { return go.tag; }
            set { go.tag = value; }
        }

        internal override string GetName() { return go.name; }
        internal override void SetName(string value) { go.name = value; }

        /// <summary>
        /// An undefined tag here just compares false, where Unity reports an error for a tag that
        /// is not defined.
        /// </summary>
        public bool CompareTag(string tag) { return go.tag == tag; }
        public T GetComponent<T>() { return go.GetComponent<T>(); }

        public Renderer renderer { get { return go.renderer; } }
        public Rigidbody rigidbody { get { return go.rigidbody; } }
        public Camera camera { get { return go.camera; } }
    }
}
