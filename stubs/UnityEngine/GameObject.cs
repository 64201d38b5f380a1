// Stands in for the Unity engine: a scene object holding a transform and components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal List<Component> comps = new List<Component>();
        [NonSerialized] internal bool active = true;
        [NonSerialized] internal bool keep;
        private Transform t;

        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which throws for a tag the project
        /// does not define.
        /// </summary>
        public string tag { get; set; }
        public int layer { get; set; }

        public GameObject(string name)
        {
            objName = name;
            tag = "Untagged";
            t = new Transform();
            t.go = this;
            comps.Add(t);
            Engine.objects.Add(this);
        }

        public Transform transform { get { return t; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (t.parentT == null || t.parentT.go.activeInHierarchy); }
        }

        public void SetActive(bool value) { Engine.SetActive(this, value); }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type) { return Engine.AddComponent(this, type); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in comps) if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in comps) if (c is T) found.Add((T)(object)c);
            return found.ToArray();
        }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

        public static GameObject Find(string name)
        {
            // A name with '/' must match a whole name here, while Unity reads it as a path.
            foreach (GameObject g in Engine.objects) if (g.objName == name && g.activeInHierarchy) return g;
            return null;
        }
    }
}
