// Stands in for the Unity engine: the base of every engine object, with Unity's null and bool rules.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] internal string objName = "";

        public string name
        {
            // Nothing here checks destroyed, so a destroyed object still gives its name, where
            // Unity throws MissingReferenceException.
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName() { return objName; }
        internal virtual void SetName(string value) { objName = value; }

        internal static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return (other == null || other is Object) && this == (Object)other; }

        public override int GetHashCode() { return base.GetHashCode(); }

        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static Object Instantiate(Object original) { return Engine.Clone(original, null, Quaternion.identity); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Engine.Clone(original, position, rotation);
        }

        public static void Destroy(Object obj) { Engine.Destroy(obj); }

        public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target is Component ? ((Component)target).gameObject : target as GameObject;
            // A child's root is kept here, whereas Unity accepts only root objects and logs a
            // warning for others.
            if (g) g.transform.root.gameObject.keep = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object { return Find(typeof(T)).ConvertAll(o => (T)o).ToArray(); }

        public static T FindObjectOfType<T>() where T : Object
        {
            List<Object> found = Find(typeof(T));
            return found.Count > 0 ? (T)found[0] : null;
        }

        // Objects and components of active objects only, as in Unity.
        private static List<Object> Find(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject g in Engine.objects.ToArray())
            {
                if (!g.activeInHierarchy) continue;
                if (type.IsInstanceOfType(g)) found.Add(g);
                foreach (Component c in g.comps) if (type.IsInstanceOfType(c)) found.Add(c);
            }
            return found;
        }
    }
}
